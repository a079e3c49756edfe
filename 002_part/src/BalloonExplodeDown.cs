/*
 * Moves its object straight down at 40 world units per second, scaled by frame time.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BalloonExplodeDown : MonoBehaviour
{	
	
  	public void Start () {
		
	}

  	public virtual void  Update (){
	
		this.transform.position = new Vector3(this.transform.position.x,this.transform.position.y - Time.deltaTime*40,this.transform.position.z);
		
	}
}
