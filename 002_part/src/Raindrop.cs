/*
 * Lowers the object's world Y by 0.1 units per second every frame with no lower limit, leaving X
 * and Z unchanged.
 */
using System;
using UnityEngine;
 [Serializable]
	public class Raindrop : MonoBehaviour
	{
		public virtual void Start ()
		{
	
		}

		// Update is called once per frame
		public virtual void Update ()
		{

			transform.position = transform.position = new Vector3 (transform.position.x, 
																		   	 		transform.position.y - Time.deltaTime*0.1f, 
																		   	 		transform.position.z);
		}

		
	}
