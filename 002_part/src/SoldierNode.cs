/*
 * A graph node and its weighted neighbour links for the soldier A* search, holding edges plus
 * per-search heuristic, cost, f value and parent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
[System.Serializable]
public class NearNodeData {

	public SoldierNode node;
	public float moveCost;
}

[System.Serializable]
public class SoldierNode : MonoBehaviour {

	public List<NearNodeData> nearNodes = new List<NearNodeData>();
	public float huristic;
	public float travelCost = 1;
	public float fValue;
	public SoldierNode parentNode;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
	}
	
	/// <summary>
	/// The travelCost parameter shadows the field and only sets the edge's moveCost.
	/// </summary>
	public virtual void AddNode (SoldierNode newNode, float travelCost) {
		NearNodeData curNode = new NearNodeData();
		curNode.node = newNode;
		curNode.moveCost = travelCost;
		nearNodes.Add(curNode);
	}
	
	public virtual void OnDrawGizmos () {
		int count = nearNodes.Count;
		for(int i = 0; i < count; i++) {
			
		}
	}
}
