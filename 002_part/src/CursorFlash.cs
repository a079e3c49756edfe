/*
 * Blinks this object's renderer. FlashTimer climbs to 1 and falls back to 0 at one unit per
 * second, and the renderer shows only while the timer is above 0.5, so it is visible for about one
 * second of each two-second cycle.
 */
using System;
using UnityEngine;
 [Serializable]
	public class CursorFlash : MonoBehaviour
	{
		public bool FadeInOut;

		public float FlashTimer;
		
		public float FadeVar;

		
		public CursorFlash(){FadeInOut = true;}
		
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{

			bool dm = true;



			if (FlashTimer <= 0) {
				FadeInOut = true;
			}
		
			if (FlashTimer >= 1) {
				FadeInOut = false;
			}

			if(FadeInOut==dm){

				FlashTimer = FlashTimer + Time.deltaTime;

			}
			
			if(!(FadeInOut)){
				
				FlashTimer = FlashTimer - Time.deltaTime;
				
			}
			
			if (FlashTimer > 0.5f) {
				renderer.enabled = true;
			} else {

				renderer.enabled = false;
			}

					
	
		
		}

		
	}
