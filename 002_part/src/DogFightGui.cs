/*
 * When the save's Targets option is on, this places a dogfight target marker on the GUI camera's
 * view. If the target is on screen, the marker uses the target material at scale 25. If it is off
 * screen, it becomes an arrow at scale 20, pinned to the nearest screen border and turned by
 * RotationLoc. Indent holds the position as a fraction of the screen, and CalculateLocation may
 * rewrite it.
 */
using UnityEngine;

[System.Serializable]
public class DogFightGui : MonoBehaviour
{
	public Vector2 Indent;
	public Camera cam;
	public bool OnScreen;
	public Texture2D TextureOnScreen;
	public Texture2D TextureOffScreen;
	public GameObject TextureObj;
	public float RotationLoc;
	public Transform RotationTarget;
	public Material ArrowMatt;
	public Material TargetMatt;
	
	// Use this for initialization
	public void  Start ()
	{
	}
	
	
	
	public void  PossitionThis ()
	{
		
		if (  SaveLoadData.currentSaveData.Targets == true )
		{
			CalculateLocation();
			if (  OnScreen == true )
			{
				TextureObj.GetComponent<Renderer>().material=TargetMatt;
				transform.localScale = new Vector3(25,25,25);
			}
			else
			{
				// Off screen, the arrow's pivot turns about its local y axis to RotationLoc. The
				// marker itself keeps the rotation that CalculateLocation gave it.
				float newy = RotationLoc;
				Vector3 newRot = RotationTarget.localEulerAngles;
			
				newRot.y = newy;
				
				RotationTarget.localEulerAngles = newRot;
				TextureObj.GetComponent<Renderer>().material=ArrowMatt;
				transform.localScale = new Vector3(20,20,20);
			}
		}
		else
		{
			// With targets off, the marker is not placed at all; only its y rotation is set, to
			// -500 degrees.
			int newd = -500;
			Vector3 newdirw3d = transform.eulerAngles;
			newdirw3d.y = newd;
			transform.eulerAngles = newdirw3d;
		}
		
	}
	
	public void  CalculateLocation ()
	{
		
		if( OnScreen == false )
		{
		// Only an off-screen point that lies inside the border band is moved; points on or beyond
		// the band are used as given. For example, (0.3, 0.8) is 0.25 from the side and 0.125 from
		// the top, so y snaps to 0.925, giving (0.3, 0.925).
		if( (Indent.x > 0.051f && Indent.x < 0.949f) && (Indent.y < 0.924f && Indent.y > 0.076f ) ) //50 and 80 pixels for buffer OFFSET 0.075
		{
			Vector2 distfromEdge =  new Vector2(0,0); //17X, 30Y
			
			if(Indent.x <= 0.5f )
				distfromEdge.x =  Indent.x-0.05f; //9X,
			else
				distfromEdge.x =  0.95f-Indent.x;	//9X +
			if( Indent.y <= 0.5f )
				distfromEdge.y =  Indent.y-0.075f; //15Y
			else
				distfromEdge.y =  0.925f-Indent.y; //15Y
			    
			if( distfromEdge.x < distfromEdge.y ) //To the closest edge.
			{
				if( Indent.x <= 0.5f )
					Indent.x =  0.05f;
				else
					Indent.x =  0.95f;
			}
			else
			{
				if( Indent.y <= 0.5f )
					Indent.y =  0.075f;
				else
					Indent.y =  0.925f;
			}
		}
		}
		
		Vector3 point3 = new Vector3(0,0,0);
	
		// The camera is looked up by name on every call, so the scene needs an object called
		// GUICam that has a Camera.
		cam = GameObject.Find("GUICam").GetComponent<Camera>();
		
		point3 = cam.ScreenToWorldPoint(new Vector3(0+Indent.x*Screen.width, 0+Indent.y*Screen.height, cam.nearClipPlane));
		
		float newx = point3.x;
		transform.position = new Vector3(newx,transform.position.y, transform.position.z);
		float newy = point3.y;
		transform.position = new Vector3(transform.position.x,newy, transform.position.z);
		transform.rotation = cam.transform.rotation;
		
		float nd = transform.eulerAngles.x+270;
		
		transform.eulerAngles = new Vector3(nd,transform.eulerAngles.y,transform.eulerAngles.z);
		
		// This keeps the marker just beyond the GUI camera's near plane.
		float newz = point3.z+0.002f;
		transform.position = new Vector3(transform.position.x,transform.position.y, newz);
		
	}
}
