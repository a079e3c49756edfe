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
			// The total starts from the first renderer's bounds, so the world origin is not forced inside it.
			var totalBounds = renderers.Length > 0 ? renderers[0].bounds : new Bounds();
			foreach(var r in renderers)
				totalBounds.Encapsulate(r.bounds);
		
			var totalScreenWidthInWorldSpace = Vector3.Distance( mainCam.ViewportToWorldPoint(new Vector3(edgeBuffer, 0,0)), mainCam.ViewportToWorldPoint(new Vector3(1-edgeBuffer,0,0)) );
		
			if(totalBounds.size.x > totalScreenWidthInWorldSpace)
			{
				var difference = totalBounds.size.x / totalScreenWidthInWorldSpace;
			
				// Scales by 1/ratio, so the children fit the visible width exactly.
				transform.localScale = transform.localScale * (1f / difference);
			}
		}
	}
}
