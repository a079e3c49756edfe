/*
 * Sets the shared material's main texture tiling to the object's local x and y scale times
 * tileScaleFactor, at start and again whenever the factor changes.
 */
using UnityEngine;

using System;

[Serializable]
public class MobileWaterScaler :MonoBehaviour {
	
	public float tileScaleFactor = 1;
	private float lastTileScaleFactor = -1;

	public virtual void Start () {
		renderer.sharedMaterial.SetTextureScale("_MainTex",(transform.localScale * tileScaleFactor));
	}
	
	public virtual void Update () {
		if(tileScaleFactor!=lastTileScaleFactor){
			renderer.sharedMaterial.SetTextureScale("_MainTex",transform.localScale * tileScaleFactor);
			lastTileScaleFactor = tileScaleFactor;
		}
	}
}
