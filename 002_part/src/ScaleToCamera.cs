/*
 * Scales this object to cover an orthographic camera's view plus extraPadding, optionally keeping
 * the texture's aspect ratio, and rescales whenever originalTextureSize or the local scale differs
 * from the values it last set.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode ()]
public class ScaleToCamera : MonoBehaviour 
{
	public bool 	maintainTextureAspectRatio = true;
	
	public Camera			cam;
	public Renderer			thisRenderer;
	
	public float			extraPadding 	= 0.01f;
	
	public Vector2 originalTextureSize	= new Vector2(1f,1f);
	public Vector2 lastOriginalTextureSize = new Vector2(1f,1f);
	public Vector3 lastScale 			= new Vector3(0,0,0);
	
	public virtual void OnEnable() 
	{
		UpdateScale();
	}

	public virtual void Start() 
	{
		UpdateScale();
	}


	
	public virtual void Update() 
	{
		if(lastOriginalTextureSize != originalTextureSize || lastScale != transform.localScale)
			UpdateScale();
	}

	private void UpdateScale()
	{
		if(thisRenderer == null)	thisRenderer = renderer;
		
		if(cam == null || thisRenderer == null)	return;
		
		if(!cam.orthographic)	return;
		
		// This is the full view height, since orthographicSize is half of it.
		var orthoSize = cam.orthographicSize * 2 * (1 + extraPadding);
		var orthoWidth = orthoSize * (cam.pixelWidth / cam.pixelHeight);
			
		if(!maintainTextureAspectRatio)
			transform.localScale = new Vector3(orthoWidth, orthoSize, 1);
		else
		{
			var textureAspectOrig = originalTextureSize.y * originalTextureSize.x;
			var orthoArea = orthoSize * textureAspectOrig;
			
			var newScale = new Vector3(1,1,transform.localScale.z);
			
			newScale.x = orthoWidth;
			newScale.y = orthoWidth * (originalTextureSize.y / originalTextureSize.x);
			
			// Covers the view rather than fitting inside it, e.g. height 10, width 20 and a 4x1
			// texture give y 5, which is raised to 10 with x 40.
			if(newScale.y < orthoSize)
			{
				newScale.y = orthoSize;
				newScale.x = orthoSize * (originalTextureSize.x / originalTextureSize.y);
			}
			
			transform.localScale = newScale;
			
		}
		
		// Recording what was just set keeps Update from re-running on its own change.
		lastScale = transform.localScale;
		lastOriginalTextureSize = originalTextureSize;
	}
}
