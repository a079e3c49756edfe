/*
 * Start stacks MaxNo copies of PannelOBJ (100 by default) one below another. Each copy takes this
 * object's position and rotation except for its Y.
 */
using System;
using UnityEngine;
 [Serializable]
	public class GenerateInfinitePlaque : MonoBehaviour
	{

		public int MaxNo;

		public Transform PannelOBJ ;


		public GenerateInfinitePlaque(){

			MaxNo = 100;

		}
	
		public virtual void Start ()
		{

			for (int i=0 ; i < MaxNo  ; i++){	
					   Transform instPannel;



					instPannel = (Transform) UnityEngine.Object.Instantiate( PannelOBJ, transform.position, transform.rotation);
						
						// Panels sit 25.5 units apart starting at Y -26: panel 0 is at -26, panel
						// 1 at -51.5 and panel 99 at -2550.5.
						instPannel.position = instPannel.position = new Vector3 (instPannel.position.x,
						                                                                -26 - 25.5f * i,
						                                                                instPannel.position.z);
			}
		
		}

		// Update is called once per frame
		public virtual void Update ()
		{

		}

		
	}
