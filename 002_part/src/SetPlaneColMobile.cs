/*
 * Start instantiates the first LoadPlaneColor model, parents it under LoadPlaneParentObj and
 * applies the configured position, rotation and scale.
 */
using System;
using UnityEngine;

 [Serializable]
	public class SetPlaneColMobile : MonoBehaviour
	{
		
		
		public Vector3 PlaneModelPoss;
		
		public Vector3 PlaneModelRott;
		
		public Vector3 PlaneModelScal;
		
		public Transform LoadPlaneParentObj ;
		
		public Transform[] LoadPlaneColor ;

		
		public Transform PilotPrefab ;
		public Transform PilotPrefabParent ;
		
		public Vector3 PilotPrefabScale;

		public virtual void Start ()
		{
			
			Transform ModelInst;
			
			ModelInst = (Transform) UnityEngine.Object.Instantiate( LoadPlaneColor[0], PlaneModelPoss, Quaternion.Euler( PlaneModelRott ));
			// Reparenting keeps the world pose, so the local values are set again afterwards to
			// make PlaneModelPoss, PlaneModelRott and PlaneModelScal relative to the parent.
			ModelInst.transform.parent = LoadPlaneParentObj ;
			ModelInst.transform.localPosition = PlaneModelPoss ;
			ModelInst.transform.localScale = PlaneModelScal ;
			ModelInst.transform.localEulerAngles = PlaneModelRott ;
 
  
		}

		// Update is called once per frame
		public virtual void Update ()
		{

		}


		
	}
