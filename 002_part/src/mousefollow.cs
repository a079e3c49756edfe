/*
 * While the camera on the object tagged cam3d is disabled, places this object at the mouse
 * position projected by the main camera. The point sits depth units in front of that camera, 10 by
 * default.
 */
using System;
using UnityEngine;
 [Serializable]
	public class mousefollow : MonoBehaviour
	{

		public float depth;
		public mousefollow(){
			
			depth = 10.0f;
		}
		
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{

			if (!(GameObject.FindWithTag("cam3d").camera.enabled)) {
				Vector3 mousepos1 = Input.mousePosition;
				Vector3 transform1 = Camera.main.ScreenToWorldPoint(new Vector3(mousepos1.x, mousepos1.y, depth));

				transform.position = transform1;
			}

		}

		
	}
