/*
 * Empty behaviour; neither Start nor Update changes anything.
 */
using System;
using UnityEngine;
        
                  
                  	
 [Serializable]
	public class ScalfAnimation : MonoBehaviour
	{
		public virtual void Start ()
		{ }
			
			public virtual void Update ()
			{
              
			}
			
			
				
			
			}
