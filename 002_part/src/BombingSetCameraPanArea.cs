/*
 * On enable, sets the x of both area points to the object's x, offset by the x of the world point
 * at the camera viewport's bottom-left corner, at a depth equal to the camera height.
 */
using UnityEngine;

[System.Serializable]
///<summary>This script is made to set the the camera enter spot to less then the camera center set</summary>
public class BombingSetCameraPanArea : MonoBehaviour
{
	public Camera viewCamera;
	public Transform areaPointA;
	public Transform areaPointB;
	
	public virtual void  OnEnable (){
		var viewPost = viewCamera.ViewportToWorldPoint(new Vector3(0,0, viewCamera.transform.position.y));
		// Adds the offset for objects at or right of x = 0 and subtracts it otherwise; both points
		// get the same x.
		if(transform.position.x >= 0){
			
			var xDist = transform.position.x + viewPost.x;
			var posA = areaPointA.position;
			posA.x = xDist;
			areaPointA.position = posA;
			
			xDist = transform.position.x + viewPost.x;
			var posB = areaPointB.position;
			posB.x = xDist;
			areaPointB.position = posB;
			
		}
		else{
			
			var xDist = transform.position.x - viewPost.x;
			var posA = areaPointA.position;
			posA.x = xDist;
			areaPointA.position = posA;
			
			xDist = transform.position.x - viewPost.x;
			var posB = areaPointB.position;
			posB.x = xDist;
			areaPointB.position = posB;
		}
	}
}
