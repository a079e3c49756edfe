/*
 * Spawns a decal, parented to this object, on a building top, clamped to the area marked by three
 * corner transforms.
 */
using UnityEngine;

[System.Serializable]
public class LargeBuildingDecalPlacer : MonoBehaviour 
{
	public Transform topRight;
	public Transform topLeft;
	public Transform bottomLeft;
	public GameObject decal;
	
	/// <summary>
	/// pos.x is world X and pos.y is world Z, and the height comes from topLeft. For example,
	/// topLeft at x 0 and topRight at x 10 clamp a request at x 12 to 10.
	/// </summary>
	public virtual void PlaceDecal (Vector2 pos)
	{
		if(pos.x < topLeft.transform.position.x)
		{
			pos.x = topLeft.transform.position.x;
		}else if(pos.x > topRight.transform.position.x)
		{
			pos.x = topRight.transform.position.x;
		}
		
		if(pos.y < bottomLeft.transform.position.z)
		{
			pos.y = bottomLeft.transform.position.z;
		}else if(pos.y > topLeft.transform.position.z)
		{
			pos.y = topLeft.transform.position.z;
		}
			
		if(decal != null)
		{
			GameObject newDecal;
			newDecal = Instantiate(decal) as GameObject;
			if( newDecal != null)
			{
				newDecal.transform.position = new Vector3(pos.x,topLeft.transform.position.y,pos.y);
				newDecal.transform.parent = transform;
			}
		}
	}
}
