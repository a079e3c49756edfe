/*
 * Sets one renderer's main texture, falling back to the renderer on this GameObject when none is
 * assigned.
 */
using UnityEngine;

[System.Serializable]
public class SwitchTexureAction : BaseAction 
{
	public string thisSwitchName;
	
	public Renderer target;
	public Texture2D newTexture;
	
	public SwitchTexureAction() 
	{
		thisSwitchName = string.Empty;
	}
	
	public virtual void Start()
	{
		GetTarget();
	}
	
	public override void OnAction() 
	{	
		// Looked up again here so the action works when called, for example by a toggle, before
		// Start has run.
		GetTarget();
		
		if(target != null && newTexture != null)
		{
			if(target.material !=null)
				target.material.mainTexture = newTexture;
		}
	}
	
	public virtual void GetTarget()
	{
		if(target == null)
			target = gameObject.GetComponent<Renderer>();
	}
}
