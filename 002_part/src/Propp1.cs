using System;
using UnityEngine;
 [Serializable]
	public class Propp1 : MonoBehaviour
	{
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{
		
				// Turns 200 degrees per frame, unscaled, only while GlobalSpeed is nonzero.
				if (DogfightController.GlobalSpeed != 0) {
					transform.Rotate (Vector3.up * 200);
				}
			
			 
		
		}

		
	}
