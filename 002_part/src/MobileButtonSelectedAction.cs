/*
 * Makes each instance act as one button in a radio group. When its action fires, it shows the
 * selected texture on its renderer, then tells every other instance in the scene to show its
 * deselected texture and clear its flag.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MobileButtonSelectedAction : BaseAction
{
	public Renderer targetRenderer;
	public Texture selectedTexure;
	public Texture deselectedTexure;
	
	public bool selected;
	
	public override void OnAction()
	{
		SetTexture( selectedTexure);
		ClearOtherSelected();
		selected = true;
	}
	
	public virtual void ClearSelection()
	{
		SetTexture( deselectedTexure);
		selected = false;
	}
	
	private void SetTexture( Texture tex)
	{
		// A missing renderer, texture or material leaves the current texture as it is.
		if ( targetRenderer != null && tex != null && targetRenderer.material != null )
		{
			targetRenderer.material.mainTexture = tex;
		}
	}
	
	private void ClearOtherSelected()
	{
		var buttons = Object.FindObjectsOfType<MobileButtonSelectedAction>();
		for ( int i = 0; i < buttons.Length; i++ )
		{
			if ( buttons[ i ] != this )
			{
				buttons[ i ].ClearSelection();
			}
		}
	}
}
