/*
 * Spins the object 500 degrees per frame about its up axis. In the scene named DogfightPrefabTest
 * it spins only while DogfightController.GlobalSpeed is nonzero.
 */
using System;
using UnityEngine;
 [Serializable]
	public class Propp : MonoBehaviour
	{
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{
		if (Application.loadedLevelName == "DogfightPrefabTest") {
			 
				if (DogfightController.GlobalSpeed != 0  ) {
					transform.Rotate (Vector3.up * 500);
				}
			
		} else {
				
					transform.Rotate (Vector3.up * 500);
		
		}
	}



	}
