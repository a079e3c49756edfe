using UnityEngine;

[System.Serializable]
public class ScaleAllChildrenToFitCamera : MonoBehaviour 
{
	public Camera mainCam;
	public float edgeBuffer = 0.1f;
	
	
	public virtual void Start() 
	{

		// Only shrinks, never grows. Scaling runs once in Start.
		if(mainCam != null)
		{
			var renderers = GetComponentsInChildren<Renderer>() as Renderer[];
			// A new Bounds starts at the origin, so the world origin is always inside the total.
			var totalBounds = new Bounds();
			foreach(var r in renderers)
				totalBounds.Encapsulate(r.bounds);
		
			var totalScreenWidthInWorldSpace = Vector3.Distance( mainCam.ViewportToWorldPoint(new Vector3(edgeBuffer, 0,0)), mainCam.ViewportToWorldPoint(new Vector3(1-edgeBuffer,0,0)) );
		
			if(totalBounds.size.x > totalScreenWidthInWorldSpace)
			{
				var difference = totalBounds.size.x / totalScreenWidthInWorldSpace;
			
				// Scales by 2 - ratio, not by 1/ratio. E.g. a ratio of 1.25 gives 0.75 where 0.8
				// would fit exactly, and a ratio of 2 or more gives zero or negative scale.
				transform.localScale = transform.localScale * (1 - (difference - 1));
			}
		}
	}
}
