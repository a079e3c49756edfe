/*
 * While SetActive is on, swings this object's X Euler angle back and forth at 300 degrees per
 * second between about -30 (read as 330) and 40 degrees. ForwardNotBack holds the current
 * direction and flips at each end.
 */
using System;
using UnityEngine;
 
 [Serializable]
	public class CockSkript : MonoBehaviour
	{
		public bool SetActive;
		public bool ForwardNotBack = true;


		// Use this for initialization
		public virtual void Start ()
		{
		}
			
			public float ForwardTarg;

		
		public float BackwardTarg;
	
	// Update is called once per frame
		public virtual void Update ()
		{
	
			bool dm = true;
			
			if (SetActive == dm) {

				if (ForwardNotBack == dm) {




					// Unity reports X between 0 and 360, so values below 180 are the positive
					// side. Decreasing past 0 wraps to near 360, and the next branch carries on
					// from there.
					if (transform.eulerAngles.x < 180) {
						transform.eulerAngles = transform.eulerAngles = new Vector3 (transform.eulerAngles.x - Time.deltaTime * 300, 
																     transform.eulerAngles.y, 
																     transform.eulerAngles.z);
					} else if (transform.eulerAngles.x > 330) {
							transform.eulerAngles = transform.eulerAngles = new Vector3 (transform.eulerAngles.x - Time.deltaTime * 300, 
																	     transform.eulerAngles.y, 
																	     transform.eulerAngles.z);
									
					} else {
						// X is now between 180 and 330, i.e. past -30, so reverse.
						ForwardNotBack = false;

					}
				} else {

					if (transform.eulerAngles.x < 180) {
						if (transform.eulerAngles.x < 40) {
							transform.eulerAngles = transform.eulerAngles = new Vector3 (transform.eulerAngles.x + Time.deltaTime * 300, 
																	     transform.eulerAngles.y, 
																	     transform.eulerAngles.z);
									
						} else {
						// Reached 40 degrees; swing back.
						ForwardNotBack = true;
									
						}
							
					} else {
								
								
						// X is on the 180 to 360 side, so increase it until it wraps through 0.
						transform.eulerAngles = transform.eulerAngles = new Vector3 (transform.eulerAngles.x + Time.deltaTime * 300, 
																     transform.eulerAngles.y, 
																     transform.eulerAngles.z);
							
							
					}

				}



		}
	}
	}
