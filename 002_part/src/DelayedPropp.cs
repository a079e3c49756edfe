/*
 * Counts TimetoStart down to zero and shows IgnitionFX from 0.2 seconds before the end. After that
 * it spins the object 500 degrees per frame about its up axis and starts its audio whenever the
 * audio is enabled and not playing.
 */
using System;
using UnityEngine;

 [Serializable]
	public class DelayedPropp : MonoBehaviour
	{
	
		public float TimetoStart;
		public Transform IgnitionFX ;
		public virtual void Start ()
		{
		}

		// Update is called once per frame
		public virtual void Update ()
		{
	
			if (TimetoStart <= 0.2f) {
				IgnitionFX.gameObject.SetActive(true);
				
			}
			
			
			
			if (TimetoStart <= 0) {
				transform.Rotate(Vector3.up * 500 );
				
				if (audio != null && audio.enabled && !audio.isPlaying) {
					 audio.Play();


				}
			} else {
				TimetoStart = TimetoStart - Time.deltaTime;
			}

		}

		
	}
