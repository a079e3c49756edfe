/*
 * Moves the object back and forth on world x at 100 units per second: left until it is more than
 * 20 units left of its start, then right until it passes the start, then repeats.
 */
using UnityEngine;
using System;

[Serializable]
public class ArrowTwitch : MonoBehaviour {
	
	private float StartLoc;
	public bool LeftNotRight = true;
	
	public virtual void Start () {
		StartLoc = transform.position.x;
	}
	
	public virtual void Update () {
	
		if(LeftNotRight == true)
		{
			if(transform.position.x >= StartLoc -20)
			{
				Vector3 position = transform.position;
				position.x = transform.position.x - (Time.deltaTime * 100);
				transform.position = position;
			}else{
				LeftNotRight = false;
				
			}
		}else{
			if(transform.position.x > StartLoc)
			{
				LeftNotRight = true;
			}else{
				
				Vector3 position = transform.position;
				position.x = transform.position.x + (Time.deltaTime * 100);
				transform.position = position;
				
				
			}
		}
	}
}
