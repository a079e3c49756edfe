/*
 * Keeps an object at a viewport position of a camera while holding its depth along one world axis,
 * running in the editor too. Placement is recomputed only when screenPos or the camera's pixel
 * size changes, and with updateChildren set it then forces every nested instance to recompute as
 * well. The camera is taken from the field, else from this object or its nearest ancestor that has
 * one, else Camera.main.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode()]
public class MoveToScreen : MonoBehaviour 
{		
	//########################## Public Var
	public Camera cam;
	/// <summary>
	/// Viewport coordinates, 0 to 1 on each axis; (0.5,0.5) is the screen centre.
	/// </summary>
	public Vector2 screenPos = new Vector2(0.5f,0.5f);
	public ViewPlane viewPlane = ViewPlane.Z;
	
	public bool moveInX 		= true;
	public bool moveInY 		= true;
	public bool updateChildren 	= false;
	
	//########################## Private Var
	private Transform thisTrans;
	
	private Vector3	lastPos		= new Vector3(0,0,0);
	private Vector2	lastScreenPos	= new Vector2(0,0);
	private float	lastCamSizeX;
	private float	lastCamSizeY;
	
	
	public virtual void OnEnable() 
	{
		GetTrans();
		GetCam();
		MoveObjects();
	}

	public virtual void Start() 
	{
		GetTrans();
		GetCam();
		MoveObjects();
	}

	public virtual void Update() 
	{
		MoveObjects();
	}

	
	private void MoveObjects()
	{
		if(cam == null || thisTrans == null)
		{
			GetTrans();
			GetCam();	
		}
		
		if(cam != null && thisTrans != null)
		{
			if(screenPos != lastScreenPos || lastCamSizeX != cam.pixelWidth || lastCamSizeY != cam.pixelHeight)
			{
				// Depth is the gap between object and camera on the viewPlane axis, e.g. camera at
				// z -10 and object at z 0 give 10 for ViewPlane.Z.
				float camZPos = cam.farClipPlane;
				if(viewPlane == ViewPlane.X)
					camZPos = Vector3.Distance(new Vector3(0,thisTrans.position.x,0), new Vector3(0,cam.transform.position.x,0));
				else if(viewPlane == ViewPlane.Y)
					camZPos = Vector3.Distance(new Vector3(thisTrans.position.y,0,0), new Vector3(cam.transform.position.y,0,0));
				else 
					camZPos = Vector3.Distance(new Vector3(0,0,thisTrans.position.z), new Vector3(0,0,cam.transform.position.z));
				lastPos			= cam.ViewportToWorldPoint(new Vector3(screenPos.x,screenPos.y,camZPos));
				
				// For ViewPlane.X the horizontal screen offset moves world z and the vertical
				// moves y; for Y the horizontal moves x and the vertical moves z.
				if(viewPlane == ViewPlane.X)
				{
					lastPos.x 		= thisTrans.position.x;

					if(moveInX) thisTrans.position		 = new Vector3(thisTrans.position.x,thisTrans.position.y, lastPos.z);
					if(moveInY) thisTrans.position		 = new Vector3(thisTrans.position.x,lastPos.y,thisTrans.position.z);
				}
				else if(viewPlane == ViewPlane.Y)
				{
					lastPos.y 		= thisTrans.position.y;

					if(moveInX) thisTrans.position		 = new Vector3(lastPos.x,thisTrans.position.y,thisTrans.position.z);
					if(moveInY) thisTrans.position		 = new Vector3(thisTrans.position.x,thisTrans.position.y,lastPos.z);
				}
				else
				{
					lastPos.z 		= thisTrans.position.z;

					if(moveInX) thisTrans.position		 = new Vector3(lastPos.x,thisTrans.position.y,thisTrans.position.z);
					if(moveInY) thisTrans.position		 = new Vector3(thisTrans.position.x,lastPos.y,thisTrans.position.z);
				}
				
				lastCamSizeX 	= cam.pixelWidth;
				lastCamSizeY 	= cam.pixelHeight;
				lastScreenPos	= screenPos;
				
				CallUpdateOnChildren();
			}
		}
	}
	
	private void GetTrans()
	{
		if(thisTrans == null)	thisTrans = transform;
	}
	
	private void GetCam()
	{
		if(cam == null)		cam = RecursiveCameraSearch(gameObject);
		if(cam == null)		cam = (Camera)Camera.main;
	}
	
	/* place this script in the very parent of any nested Move TO Screens if you have nested screens*/
	private void CallUpdateOnChildren()
	{
		if(updateChildren)
		{
			// The results include this component itself, hence the != this test below.
			var children = GetComponentsInChildren<MoveToScreen>() as MoveToScreen[];
			for(int i = 0; i < children.Length; i++)
			{
				if(children[i] != null && children[i] != this)
				{
					// NaN never equals the camera width, so the child's change check passes and it
					// repositions.
					children[i].lastCamSizeX = float.NaN;
					children[i].MoveObjects();
				}
			}
		}
	}

	/* Recursive camera search through this object and its parents */
	private Camera RecursiveCameraSearch(GameObject obj)
	{
		if(obj.camera != null)
			return obj.camera;
		
		if(obj.transform.parent != null)
			return RecursiveCameraSearch(obj.transform.parent.gameObject);
		
		return null;
	}
}
