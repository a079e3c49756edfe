/*
 * Moves the object along the iTween path named Path. Time advances by Speed per second up to 10
 * and maps to 0.1 x time of the path, so at the default Speed of 0.2 the full path takes 50
 * seconds.
 */
using System;
using UnityEngine;
 [Serializable]
	public class Path01Tween : MonoBehaviour
	{
		public float Speed = 0.2f;
		
		public string Path = "Path";
		
		public float time;
		public virtual void Start ()
		{	
			Vector3 pathPosStart = iTween.PointOnPath(iTweenPath.GetPath(Path),0.1f*time);
			transform.position = pathPosStart;

		}
	
			public virtual void FixedUpdate ()
			{
	
				if (!(time >= 10)) {
					time = time + Time.deltaTime * Speed;
				} else {
				time = 10;
				}

				Vector3 pathPos = iTween.PointOnPath(iTweenPath.GetPath(Path),0.1f*time);
				// Looking at a point 1 percent further along keeps the object facing its direction
				// of travel.
				Vector3 pathPosNext = iTween.PointOnPath(iTweenPath.GetPath(Path),0.1f*time +0.01f);
				transform.position = pathPos;
				transform.LookAt(pathPosNext);
			}
			
	}
