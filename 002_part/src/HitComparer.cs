/*
 * Orders RaycastHit values by ascending distance, so List.Sort puts the nearest hit first; equal
 * distances compare as 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class HitComparer : IComparer <RaycastHit>
{
	
	public virtual int Compare (RaycastHit a, RaycastHit b)
	{
		if (a.distance > b.distance) {
			return 1;
		}
		if (a.distance<b.distance) {
			return -1;
		}
		if (a.distance == b.distance) {
			return 0;
		}
		
		return 0;
	}
}
