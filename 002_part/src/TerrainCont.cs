/*
 * Fades the terrain material's _Blend with the player's height. The value sent each frame is the
 * one computed the frame before, and it is then recomputed from PlayerPlane's y between FadeMin
 * and FadeMax. _ShadeBlend gets FadeAmmount2 unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class TerrainCont : UnityEngine.MonoBehaviour
{
	public float FadeAmmount = 1;

	public float FadeAmmount2 = 1;

	public UnityEngine.Transform PlayerPlane;

	public UnityEngine.Material referencedMaterial;

	public UnityEngine.Terrain referencedTerrain;

	public float FadeMin;

	public float FadeMax;

	public TerrainCont()
	{
	}

	public virtual void Update()
	{
		string Value = "_Blend";
		float Ammount = this.FadeAmmount;
		this.referencedMaterial.SetFloat(Value, Ammount);
		string Value2 = "_ShadeBlend";
		float Ammount2 = this.FadeAmmount2;
		this.referencedMaterial.SetFloat(Value2, Ammount2);
		// Example: FadeMin 0, FadeMax 100 and height 50 give 0.5; height 10 gives 0.1, which is
		// clamped up to 0.2. FadeMax must differ from FadeMin.
		this.FadeAmmount = (this.PlayerPlane.position.y - this.FadeMin) / (this.FadeMax - this.FadeMin);
		this.FadeAmmount = UnityEngine.Mathf.Clamp(this.FadeAmmount, 0.2f, 0.8f);
	}

	public virtual void Main()
	{
	}
}
