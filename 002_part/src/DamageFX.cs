/*
 * Plays an aircraft break-up once TriggeredDead is set. The first frame spawns Explosion as a
 * child, enables Fire if assigned and rolls three random drift offsets. Every later frame detaches
 * the tail at once, the left wing after 5 seconds and the right wing after 10, and hands each
 * part's drift and spin to its PlanePartFX, which applies them each frame.
 */
using System;
using UnityEngine;

 [Serializable]
	public class DamageFX : MonoBehaviour
	{
		public bool TriggeredDead;
		 bool TriggeredAlready;
		 int RandomFatalEliment;

		public Transform TailComp ;
		public Transform LeftWing ;
		public Transform RightWing ;

		public Transform Explosion ;


		public Transform Fire ;

		
		float UpForce1;
		float UpForce2;
		float UpForce3;

		Vector3 RandomOffset1;
		Vector3 RandomOffset2;
		Vector3 RandomOffset3;


		public PlanePartFX PlaneComp1 ;
		public PlanePartFX PlaneComp2 ;

		public PlanePartFX PlaneComp3 ;
		public float CountdownToDestruction;
		
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{


		
		bool dm = true;
		
		if (TriggeredDead == dm) {
			if (!(TriggeredAlready)) {
				// TriggeredAlready makes this setup run once; RandomFatalEliment = 1 then keeps
				// the break-up stage below running every frame.
				TriggeredAlready = true;
						RandomFatalEliment = 1;

						Transform FXobjInst;

						FXobjInst = (Transform) UnityEngine.Object.Instantiate( Explosion, transform.position, Quaternion.identity);
					
						FXobjInst.parent = transform;

						if (Fire != null) {

						Fire.gameObject.SetActive(true);
						}

						// Each component lies between -0.02 and 0.02, so each part drifts a little
						// differently.
						RandomOffset1 = new Vector3(UnityEngine.Random.Range(0.02f, -0.02f),UnityEngine.Random.Range(0.02f, -0.02f),UnityEngine.Random.Range(0.02f, -0.02f));
						RandomOffset2 = new Vector3( UnityEngine.Random.Range(0.02f, -0.02f),UnityEngine.Random.Range(0.02f, -0.02f),UnityEngine.Random.Range(0.02f, -0.02f));
						RandomOffset3 = new Vector3(UnityEngine.Random.Range(0.02f, -0.02f),UnityEngine.Random.Range(0.02f, -0.02f),UnityEngine.Random.Range(0.02f, -0.02f));
						

				
				}
		}

			
		if (RandomFatalEliment == 1) {

			// Seconds since the break-up began; the 5 and 10 second thresholds below read it.
			CountdownToDestruction = CountdownToDestruction + Time.deltaTime;

			if (TailComp != null) {
				TailComp.parent = null;
				
			}
			PlaneComp1.DirectionalForce = transform.right * -0.01f + Vector3.up * UpForce1 + RandomOffset1 ;
			PlaneComp1.RotationalForce = Vector3.right * Time.deltaTime * 200 + Vector3.up * Time.deltaTime * 300;
			
		
			if (CountdownToDestruction > 5) {
				
				if (LeftWing != null) {
					LeftWing.parent = null;
					
				}

				PlaneComp2.DirectionalForce = transform.right * 0.01f + Vector3.up * UpForce2 + RandomOffset2;
				PlaneComp2.RotationalForce = Vector3.right * Time.deltaTime * 500 + Vector3.up * Time.deltaTime * 100;

				
				// The UpForce values start at zero and fall by 0.03 per second; UpForce2 reaches
				// its -0.05 floor after about 1.7 seconds.
				if (!(UpForce2 <= -0.05f)) {
						UpForce2 = UpForce2 - Time.deltaTime * 0.03f;
				}
			}
			

			if (CountdownToDestruction > 10) {

				if (RightWing != null) {
					RightWing.parent = null;
					
				}
				
				PlaneComp3.DirectionalForce = transform.right * 0.01f + Vector3.up * UpForce3 + RandomOffset3;
				PlaneComp3.RotationalForce = Vector3.right * Time.deltaTime * 500 + Vector3.up * Time.deltaTime * 100;

				
				
				if (!(UpForce3 <= -0.05f)) {
				UpForce3 = UpForce3 - Time.deltaTime * 0.03f;
				}

			}

		
			// UpForce1 has a lower floor, -0.2, reached after about 6.7 seconds, so the tail's
			// vertical drift grows largest.
			if (!(UpForce1 <= -0.2f)) {
					
					UpForce1 = UpForce1 - Time.deltaTime * 0.03f;
				}

		}
	
		}

		
	}
