/*
 * Swaps the texture on a GUIScale when triggered, unless disabled is set.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIScaleSwitchTextureAction : BaseAction
{
	public GUIScale target;
	public Texture2D newTexture;
	public bool disabled;

	public virtual void Start()
	{
		// If no target is assigned, the GUIScale on this same object is used. OnAction looks it up
		// again in case Start has not run yet.
		if (target == null)
			target = gameObject.GetComponent(typeof(GUIScale)) as GUIScale;
	}

	public override void OnAction()
	{
		if (disabled)
			return;

		if (target == null)
			target = gameObject.GetComponent(typeof(GUIScale)) as GUIScale;

		if (target != null && newTexture != null)
			target.ApplyNewTexture(newTexture);
	}
}
