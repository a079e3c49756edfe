using System;
using UnityEngine;
 [Serializable]
	public class PlaneSpin : MonoBehaviour
	{
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{
			// Turns -5 degrees per second about its own Y, indefinitely.
			transform.Rotate(0,Time.deltaTime*-5,0, Space.Self);
		}

		
	}
