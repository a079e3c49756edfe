/*
 * Scales an object to cover a chosen share of an orthographic camera's view, optionally keeping a
 * texture's aspect ratio. The camera is the first one found on this object or its parents, else
 * the main camera. The lookup and rescale run on enable, start and every frame, in the editor too.
 * Work is skipped unless the screen share, texture size or camera pixel size differs from the
 * values stored at the last applied scale.
 */
using UnityEngine;
using System;

[Serializable]
[ExecuteInEditMode]
public class ScaleUsingCamera : MonoBehaviour{

	public bool maintainTextureAspectRatio = true;
	public Camera cam;
	public MeshRenderer thisRenderer;
	public float extraPadding = 0.01f;
	public Vector2 percentOfScreenSpace = new Vector2(0.5f,0.5f);
	public bool setUsingX = true;
	public Vector2 originalTextureSize = new Vector2(1,1);
	public bool scaleInX = true;
	public bool scaleInY = true;
	
	private Vector2 lastPercentOfScreenSpace = new Vector2(0.5f,0.5f);
	/// <summary>
	/// Starting at 0,0, unlike the default texture size of 1,1, makes the first check differ and
	/// forces the first scale.
	/// </summary>
	private Vector2 lastOriginalTextureSize = new Vector2(0,0);
	private Vector2 lastImageSize = new Vector2(0,0);
	private float screenHeight;
	private float screenWidth;
	private float lastCamSizeX =0;
	private float lastCamSizeY =0;
	
	
	public virtual void OnEnable(){
		GetCam();
		UpdateScale();
	}
	
	public virtual void Start(){
		GetCam();
		UpdateScale();
	}
	
	public virtual void Update(){
		GetCam();
		UpdateScale();
	}
	
	public virtual void UpdateScale(){
		if(cam==null) return;
		
		// Returns early while the screen share, texture size and camera pixel size match the last values applied.
		if(  lastPercentOfScreenSpace == percentOfScreenSpace && lastOriginalTextureSize ==  originalTextureSize && lastCamSizeX == cam.pixelWidth && lastCamSizeY == cam.pixelHeight) return;
		
		if(thisRenderer == null){
			thisRenderer = (MeshRenderer)this.renderer;
		}
		
		if(!cam.orthographic){	return;}
		
		
		if(lastPercentOfScreenSpace ==  percentOfScreenSpace && lastCamSizeX == cam.pixelWidth && lastCamSizeY == cam.pixelHeight && lastOriginalTextureSize ==  originalTextureSize) return;
		
		
		// Full view height is twice the orthographic size widened by the padding fraction; size 5
		// with padding 0.01 gives 10.1 units.
		float height = cam.orthographicSize*2*(1+extraPadding);
		float width = height * (cam.pixelWidth /  cam.pixelHeight);
		
		
		Vector3 newScale = new Vector3(1,1,1);
		// With aspect keeping off each side takes its share of the view; with a zero texture
		// dimension the new scale stays 1,1.
		if(!maintainTextureAspectRatio){
			newScale.x = width* percentOfScreenSpace.x;
			newScale.y = height* percentOfScreenSpace.y;
		}else if(originalTextureSize.y != 0 && originalTextureSize.x != 0){
		
			// Example: width 18, share 0.5 and a 512 by 256 texture give x 9 and y 4.5.
			if(setUsingX){
				newScale.x = width* percentOfScreenSpace.x;
				newScale.y = newScale.x * (originalTextureSize.y/originalTextureSize.x);
				
			}else{
				newScale.y = height* (percentOfScreenSpace.y);
				newScale.x = newScale.y * (originalTextureSize.x/originalTextureSize.y);
			}
		}
		
		// Axes switched off keep their current scale.
		if(scaleInX) transform.localScale = new Vector3(newScale.x,transform.localScale.y,transform.localScale.z);
		if(scaleInY) transform.localScale = new Vector3(transform.localScale.x,newScale.y,transform.localScale.z);
		
		// Stored only when a scale is applied; a perspective camera returns earlier, so nothing is
		// stored.
		lastCamSizeX = cam.pixelWidth;
		lastCamSizeY = cam.pixelHeight;
		lastPercentOfScreenSpace = percentOfScreenSpace;
		lastOriginalTextureSize = originalTextureSize;
		
		
	}
	
	private void GetCam(){
		if(cam==null){
			cam = RecursiveCameraSearch(this.gameObject);
		}
		if(cam==null){
			cam = Camera.main;
		}
	}
	
	/// <summary>
	/// Walks up the parent chain and returns the first camera found, or null past the root.
	/// </summary>
	private Camera RecursiveCameraSearch(GameObject obj){
		if(obj.camera != null) {
			return obj.camera;
		} else {
			if(obj.transform.parent != null) return RecursiveCameraSearch(obj.transform.parent.gameObject);
			else return null;
		}
	}
}
