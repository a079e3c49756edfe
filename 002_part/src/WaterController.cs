/*
 * Scrolls two normal map textures on the water material, each in its own direction and speed, and
 * tiles them by the object's world scale. The update is skipped while the game manager's
 * GetIntroExcludedsPaused is true. With no manager found, it keeps running. When viewObj is set,
 * its forward vector is passed as the light direction.
 */
using UnityEngine;
using System;

[Serializable]
public class WaterController : MonoBehaviour {
	
	public Vector2 normalMapADirection = new Vector2(0.5f,0.5f);
	public float normalMapASpeed = 1;
	private Vector2 curPosA = new Vector2(0,0);
	
	public Vector2 normalMapBDirection = new Vector2(0.5f,-0.5f);
	public float normalMapBSpeed = 1;
	private Vector2 curPosB = new Vector2(0.5f,0.5f);
	
	public Renderer targetRenderer;
	public Transform viewObj;
	public float tileScaleFactor = 1;
	
	private GameManager gameManager;
	
	public virtual void Update () {
		
		if(gameManager == null) gameManager = GameManager.GetInstance();
		if(gameManager != null && gameManager.GetIntroExcludedsPaused()) return;
		
		
		// Directions are normalized, so speed alone sets the offset change per second; direction
		// 0.5,0.5 at speed 1 moves about 0.707 on each axis per second.
		curPosA+=(normalMapADirection.normalized * normalMapASpeed * Time.deltaTime);
		curPosB+=(normalMapBDirection.normalized * normalMapBSpeed * Time.deltaTime);
		
		if(targetRenderer && renderer.material != null){
			renderer.material.SetTextureOffset("_NormalMapA",curPosA);
			renderer.material.SetTextureOffset("_NormalMapB",curPosB);
			
			renderer.material.SetTextureScale("_NormalMapA",new Vector2(transform.lossyScale.x*tileScaleFactor,transform.lossyScale.y*tileScaleFactor));
			renderer.material.SetTextureScale("_NormalMapB",new Vector2(transform.lossyScale.x*tileScaleFactor,transform.lossyScale.y*tileScaleFactor));	
			
			if(viewObj != null) renderer.material.SetVector("_LightDir",viewObj.forward);
		}
	}
	
	
}
