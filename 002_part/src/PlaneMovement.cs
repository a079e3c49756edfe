/*
 * Steers the player plane inside a box of local X ±23.5 and Z -25.5 to 5.5. WASD feed two inertia
 * values that ease back toward zero, and the plane moves by them plus a direct nudge. The plane
 * also banks its model while turning, places Target ahead of itself, and keeps the Shooting object
 * active while space is held.
 */
using System;
using UnityEngine;

 [Serializable]
	public class PlaneMovement : MonoBehaviour
	{
		public float MovementSpeed = 1;

		public Transform Target ;
		
		public float OffsetTarget;
		public Transform PlaneModel ;
		public float RotationTarget;
		/// <summary>
		/// Static, so a single health value is shared by every PlaneMovement.
		/// </summary>
		[NonSerialized]
		public static float Health = 10;
		
		public float InertiaX;

		public float InertiaY;

		public Transform Shooting ;
		public virtual void Start ()
		{
	
		}

		// Update is called once per frame
		public virtual void FixedUpdate ()
		{

		// Past a limit, snap the plane just inside it and zero the inertia on that axis so the
		// inertia cannot push it back out.
		if (transform.localPosition.x > 23.5f || (transform.localPosition.x < -23.5f)) {
				InertiaX = 0;
			if (transform.localPosition.x < -23) {
						transform.localPosition = 
						transform.localPosition = new Vector3 (-23.49f, 
				                               transform.localPosition.y, 
				                               transform.localPosition.z);
				}
			if (transform.localPosition.x > 23) {
						transform.localPosition = 
						transform.localPosition = new Vector3 (23.49f, 
				                               transform.localPosition.y, 
				                               transform.localPosition.z);
				        }
		}
		if (transform.localPosition.z > 5.5f || (transform.localPosition.z < -25.5f)) {
			InertiaY = 0;
		
					if (transform.localPosition.z < -25) {
						transform.localPosition = 
						transform.localPosition = new Vector3 (transform.localPosition.x,
				                               transform.localPosition.y,
				                               -25.49f );
				}
			if (transform.localPosition.z > 5) {
						transform.localPosition = 
						transform.localPosition = new Vector3 (transform.localPosition.x,
				                               transform.localPosition.y, 
				                               5.49f);
				        }


 			
			
		}

			// Target leads the plane: with the plane at local X 10 and Z -20, Target is placed at
			// X 25 and Z 20.
			if (transform.localPosition.x > -23 || (transform.localPosition.x < 23)) {
					Target.localPosition = 
					Target.localPosition = new Vector3 (transform.localPosition.x * 1.5f + 10,
				               Target.localPosition.y,
				               		   Target.localPosition.z);


						}
					if (transform.localPosition.z > -25 || (transform.localPosition.z < 5)) {
					Target.localPosition = 
					Target.localPosition = new Vector3 (Target.localPosition.x,
				               		Target.localPosition.y,
				              		 transform.localPosition.z * 1.5f +50);

					
						}
			
		// Each step moves the inertia 2 x deltaTime of the way to zero, which is 4 percent at a
		// 0.02 second fixed step.
		InertiaX += (0 - InertiaX)*0.2f* (Time.deltaTime*10);
		InertiaY += (0 - InertiaY)* 0.2f*(Time.deltaTime*10);

		// RotationTarget eases to zero the same way and becomes the model's Z angle, so the bank
		// levels out when the keys are released.
		RotationTarget += (0 - RotationTarget)*0.2f*(Time.deltaTime*10);
		
		PlaneModel.eulerAngles = PlaneModel.eulerAngles = new Vector3 (PlaneModel.eulerAngles.x,
																		  PlaneModel.eulerAngles.y,
		                                                              RotationTarget);

			
			// Both moves use the plane's own axes; InertiaY moves it along its right axis, since
			// -Vector3.left is right.
			transform.Translate(-Vector3.forward*InertiaX *MovementSpeed* Time.deltaTime);
			transform.Translate(-Vector3.left *InertiaY * MovementSpeed * Time.deltaTime);
		
		// Holding space keeps the Shooting object active; releasing it deactivates the object
		// again.
		if(Input.GetKey("space")){

				Shooting.gameObject.SetActive(true);
				
				}else{
				
				Shooting.gameObject.SetActive(false);
				
				}


		
		// A banks negative and drops any opposite inertia so a reversal is immediate. It then
		// eases InertiaX toward -15 and nudges the plane forward, and it is ignored once local X
		// reaches -23.
		if (Input.GetKey ("a")) {
				if(!(transform.localPosition.x <= -23)){
					RotationTarget = RotationTarget + Time.deltaTime * -5*MovementSpeed;
				if(InertiaX > 0){
						InertiaX = 0;
						
					}
					InertiaX += (-15 -  InertiaX)*0.2f* (Time.deltaTime*10);
					
					transform.Translate(Vector3.forward *1 * MovementSpeed * Time.deltaTime);
				
		
				}
			}



			// D mirrors A with a positive bank, a +15 inertia target and a nudge backward, up to
			// local X 23.
			if (Input.GetKey ("d")) {
				if(!(transform.localPosition.x >= 23)){
					if(InertiaX < 0){
						InertiaX = 0;
						
					}
					RotationTarget = RotationTarget + Time.deltaTime * 5*MovementSpeed;
					
					InertiaX += (15-  InertiaX)*0.2f* (Time.deltaTime*10);
					
					transform.Translate(-Vector3.forward *1 * MovementSpeed* Time.deltaTime);
					
			
				}
			}






			// S eases InertiaY toward -10 and nudges the plane left, and it is blocked at local Z
			// -25.
			if (Input.GetKey ("s")) {
				if(!(transform.localPosition.z <= -25)){
					if(InertiaY > 0){
						InertiaY = 0;
						
					}

					InertiaY += (-10 -  InertiaY)*0.2f * (Time.deltaTime*10);
					
					transform.Translate(Vector3.left *1 * MovementSpeed * Time.deltaTime);
					
					
				}
		}

			
			
			// W mirrors S, easing InertiaY toward +10 until local Z reaches 5.
			if (Input.GetKey ("w")) {
				if(!(transform.localPosition.z >= 5)){
					if(InertiaY < 0){
						InertiaY = 0;
						
					}
					InertiaY += (10 -  InertiaY)*0.2f * (Time.deltaTime*10);
					
		
					
					transform.Translate(-Vector3.left *1 * MovementSpeed * Time.deltaTime);
					
					
					
				}
				
			}
			
			

 	
    }
	

		
	}
