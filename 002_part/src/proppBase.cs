/*
 * Rotates the object by RotationForce Euler degrees each frame, but only while
 * DogfightController.GlobalSpeed is nonzero.
 */
using System;
using UnityEngine;

 [Serializable]
	public class proppBase : MonoBehaviour
	{
		public Vector3 RotationForce;

		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{
		
				if (DogfightController.GlobalSpeed != 0) {
					transform.Rotate(RotationForce);
				}
			
			
		
		}

		
	}
