using UnityEngine;
using System;
using System.Collections.Generic;
[System.Serializable]
public class SoldierGroupManager : MonoBehaviour {

	public GameObject pointPrefab;
	public Transform forwardRight;
	public Transform rearLeft;
	public float xStepCount = 5;
	public float zStepCount = 5;
	public GameObject soldierPrefab;
	public int noOfSoldiers = 6;
	private List<SoldierNode> soldierNodeArray = new List<SoldierNode>();
	private List<SoldierNode> open = new List<SoldierNode>();
	private List<SoldierNode> closed = new List<SoldierNode>();
	
	public virtual void Start () {
		// Order matters: nodes must exist before linking, and soldiers need a filled node list to
		// spawn on.
		CreateNavGrid();
		LinkNavPoints();
		AddSoldiers();
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void AddSoldiers () {
		if(soldierPrefab == null) return;
		
		for(int i = 0;i < noOfSoldiers;i++) {
			//FIND RANDOM POINT IN ORIGIONAL NAV GRID
			Vector3 pointinNavGrid = soldierNodeArray[UnityEngine.Random.Range(0,soldierNodeArray.Count-1)].transform.position;
			
			GameObject temp = (GameObject)Instantiate(soldierPrefab, pointinNavGrid, Quaternion.identity);
			SoldierAgent agent = (SoldierAgent)temp.GetComponent(typeof(SoldierAgent));
			
			if(agent != null) {
				agent.mnger = this;
			} else {
				Destroy(temp);
			}
		}
	}
	
	public virtual void CreateNavGrid () {
		if(pointPrefab == null)
			return;
		
		int nodeCount = 0;
		// With 5 steps the grid spans 0, 0.2 … 0.8 of the distance, so the rearLeft edge itself
		// gets no row.
		float xStepPercent = 1 / xStepCount;
		float zStepPercent = 1 / zStepCount;
		
		for(int x = 0; x < xStepCount; x++) {
			Vector3 lerpStepXVector = Vector3.Lerp(new Vector3(forwardRight.position.x, 0, 0), new Vector3(rearLeft.position.x, 0, 0), (xStepPercent * x));//get X midpoint
			
			for(int z = 0; z < zStepCount; z++) {
				Vector3 lerpStepZVector = Vector3.Lerp(new Vector3(0, 0, forwardRight.position.z), new Vector3(0, 0, rearLeft.position.z), (zStepPercent * z));//get Z midpoint
				
				// Nodes sit at y = 0 whatever the corner heights are.
				GameObject temp = (GameObject)Instantiate(pointPrefab, new Vector3(lerpStepXVector.x, 0, lerpStepZVector.z), Quaternion.identity);//get midpoint x and z
				
				if(temp != null) {
					temp.name += " " + nodeCount;
					nodeCount++;
					
					temp.transform.parent = this.transform;
					
					// Points inside any BaseEnemy are dropped, leaving gaps that routes must go
					// around.
					if(!CheckCollide(temp.transform.position)) {
						SoldierNode script = temp.GetComponent<SoldierNode>();
						
						if(script != null) {
							soldierNodeArray.Add(script);
						} else {
							Destroy(temp);
						}
					} else {
						Destroy(temp);
					}
				}
			}
		}
	}
		
	//link all the points in nav grid and set the lenth offset for them, used for g cost in a star pathfinding
	public virtual void LinkNavPoints () {
		//get the x length between 2 nodes
		Vector3 xDist = Vector3.Lerp(new Vector3(forwardRight.position.x, 0, 0), new Vector3(rearLeft.position.x, 0, 0), 1 / xStepCount);
		// Spacing equals one lerp step; for corners 10 units apart on x with 5 steps, xSpace is 2.
		float xSpace = Vector3.Distance(new Vector3(forwardRight.position.x, 0, 0), xDist);
		
		//get the z length between 2 nodes
		Vector3 zDist = Vector3.Lerp(new Vector3(0, 0, forwardRight.position.z), new Vector3(0, 0, rearLeft.position.z), 1 / zStepCount);
		float zSpace = Vector3.Distance(new Vector3(0, 0, forwardRight.position.z), zDist);
		
		//get the distance between nodes diagonally
		float diagDist =  Mathf.Sqrt((zSpace * zSpace) + (xSpace * xSpace));
		
		for(int currNode = 0; currNode < soldierNodeArray.Count; currNode++) {
			//loop through all other nodes
			for(int otherNode = 0; otherNode < soldierNodeArray.Count; otherNode++) {
				
				if(currNode != otherNode) {
					//get the distance between the current node and the next node
					float dist = Vector3.Distance(soldierNodeArray[currNode].gameObject.transform.position, soldierNodeArray[otherNode].gameObject.transform.position);
					
					// Only nodes within one diagonal are linked; exactly on the diagonal costs
					// 1.4, closer ones cost 1.
					if(dist > diagDist) {
						continue;
					} else if(dist >= diagDist) {
						soldierNodeArray[currNode].AddNode(soldierNodeArray[otherNode], 1.4f);
					} else {
						soldierNodeArray[currNode].AddNode(soldierNodeArray[otherNode], 1f);
					}
				}
			}
		}
	}
	
	public virtual bool CheckCollide (Vector3 point) {
		// Scans every BaseEnemy in the scene per point, so grid building costs nodes times
		// enemies.
		BaseEnemy[] allEnemy = GameObject.FindObjectsOfType(typeof(BaseEnemy)) as BaseEnemy[];
		
		for(int i = 0;i < allEnemy.Length; i++) {
			if(allEnemy[i].PointInside(point))
				return true;
		}
		
		return false;
	}
	
	public virtual void  GetPath (SoldierAgent agent) {
		SoldierNode nearestNode = FindNearestNode(agent.transform.position);
		if(nearestNode == null) return;
		
		//chose a random node in the grid
		SoldierNode randomEndNode = soldierNodeArray[UnityEngine.Random.Range(0, soldierNodeArray.Count)];
		if(nearestNode == randomEndNode) return;
			
		//find route
		aStarPath(randomEndNode, nearestNode, agent);
	}
	
	//find the nearest node to this soldier
	public virtual SoldierNode FindNearestNode (Vector3 point) {
		float tempDist = 0;
		int nearestNode = -1;
		
		for(int i = 0;i < soldierNodeArray.Count;i++) {
			if(nearestNode == -1) {
				tempDist = Vector3.Distance(point, soldierNodeArray[i].transform.position);
				nearestNode = i;
			}
			
			float newDist = Vector3.Distance(point, soldierNodeArray[i].transform.position);
			
			if(newDist < tempDist) {
				tempDist = newDist;
				nearestNode = i;
			}
		}
		
		if(nearestNode >= 0)
			return soldierNodeArray[nearestNode];
		else
			return null;
	}
	
	public virtual void aStarPath (SoldierNode startNode, SoldierNode targetNode, SoldierAgent agent) {
		
		//huristic is x distance to end node + z distance to end node
		for(int i = 0;i < soldierNodeArray.Count;i++) {
			
			float xdist = Vector2.Distance(new Vector2(soldierNodeArray[i].transform.position.x, 0), new Vector2(targetNode.transform.position.x, 0));
			float zdist = Vector2.Distance(new Vector2(soldierNodeArray[i].transform.position.z, 0), new Vector2(targetNode.transform.position.z, 0));
			
			soldierNodeArray[i].huristic = xdist + zdist;
			
			// Costs are reset each search because nodes are shared by every agent.
			soldierNodeArray[i].travelCost = 0;
		}
		
		open.Clear();
		closed.Clear();
		
		startNode.parentNode = null;//set start node parent to null
		open.Add(startNode);//add start node to open list
		
		//FindEndNode
		while(open.Count > 0 && !open.Contains(targetNode)) {
			//loop untill end node is in open list add other nodes to be searched at same time
			open.Sort(compaire);
			
			SoldierNode curNode = open[0];//set current node to lowest f score
			
			closed.Add(open[0]);//put current node on closed list
			
			open.RemoveAt(0);//remove current node from open list
			
			for(int i = 0;i < curNode.nearNodes.Count;i++) {
				//loop through all close nodes
				
				bool onOpenList = open.Contains(curNode.nearNodes[i].node);//is nearNode on open list
				bool onClosedList = closed.Contains(curNode.nearNodes[i].node);//is nearNode on close list
				if(!onOpenList && !onClosedList) {
					//not on either list
					curNode.nearNodes[i].node.parentNode = curNode;//set nearNode to curNode for path
					curNode.nearNodes[i].node.travelCost = (curNode.nearNodes[i].node.travelCost + curNode.travelCost  + curNode.nearNodes[i].moveCost);//set our node cost to near nodes cost
					curNode.nearNodes[i].node.fValue = curNode.nearNodes[i].node.travelCost + curNode.nearNodes[i].node.huristic;
					
					open.Add(curNode.nearNodes[i].node);//add to open list to be able to be searched
					
				} else if(onOpenList) {
					//on open list
					
					//compair g costs, what is the shortest path to get to the node
					if(curNode.nearNodes[i].node.travelCost > curNode.travelCost + curNode.nearNodes[i].moveCost) {
						curNode.nearNodes[i].node.parentNode = curNode;//set nearNode to curNode for path
						curNode.nearNodes[i].node.travelCost = curNode.travelCost + curNode.nearNodes[i].moveCost;
						curNode.nearNodes[i].node.fValue = curNode.nearNodes[i].node.travelCost + curNode.nearNodes[i].node.huristic;
					}
				}
			}
		}
		
		agent.route.Clear();
		// An empty open list means the target was unreachable, leaving the route empty and the
		// agent asking again next frame.
		if(open.Count > 0)
			GetPath(targetNode, agent.route);
	}
	
	/// <summary>
	/// Walks parent links from the agent's node toward the goal; the agent's own node is not added.
	/// </summary>
	public virtual void GetPath (SoldierNode current, List<SoldierNode> route) {
		if(current.parentNode != null) {
			route.Add(current.parentNode);
			GetPath(current.parentNode, route);
		}
	}
	
	public virtual int compaire (SoldierNode a, SoldierNode b) {
		if(a.fValue < b.fValue) {
			return -1;
		} else if(a.fValue > b.fValue) {
			return 1;
		} else {
			return 0;
		}
	}
}
