/*
 * Sets the active terrain's detail object distance to 2000 at start and again every frame.
 */
using System;
using UnityEngine;
	 [Serializable]
	public class FadeChange : MonoBehaviour{
	public virtual void Start(){Terrain.activeTerrain.detailObjectDistance = 2000;}public virtual void Update(){Terrain.activeTerrain.detailObjectDistance = 2000;}}
