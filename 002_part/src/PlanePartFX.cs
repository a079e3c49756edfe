/*
 * Each frame drifts the object by DirectionalForce times DogfightController.LevelSize and spins it
 * by RotationalForce. It destroys the object once it falls below world Y -2.
 */
using System;
using UnityEngine;
 [Serializable]
	public class PlanePartFX : MonoBehaviour
	{

		public Vector3 DirectionalForce;
		public Vector3 RotationalForce;

		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{


			if (transform.position.y < -2) {
				Destroy(gameObject);
			}

		transform.position = transform.position +DirectionalForce *	DogfightController.LevelSize;
			transform.Rotate(RotationalForce);
			
	
		}

		
	}
