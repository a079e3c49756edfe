/*
 * Counts Timer down by frame time and destroys its object at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TimeOutExplosion : MonoBehaviour {
	
	public float Timer = 5.0f;

  	public void Start () {
		
	}

  	public void Update (){
		
		Timer-=Time.deltaTime;
		if(Timer<=0)Destroy(this.gameObject);
	}
}
