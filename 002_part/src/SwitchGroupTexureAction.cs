/*
 * Swaps textures on a group of renderers at once, one texture per renderer; pairs missing either
 * part are skipped.
 */
using UnityEngine;

[System.Serializable]
public class SwitchGroupTexureAction : BaseAction 
{
	[System.Serializable]
	public class TargetPair
	{
		public Renderer target;
		public Texture2D newTexture;
	}
	
	public TargetPair[] targets;
	
	public SwitchGroupTexureAction()
	{
		targets = new TargetPair[0];
	}
	
	public override void OnAction() 
	{
		for(int i = 0;i < targets.Length;i++)
		{
			if(targets[i].target != null && targets[i].newTexture != null)
			{
				// Reading Renderer.material gives this renderer its own material instance, so
				// objects sharing the original material keep their texture.
				if(targets[i].target.material !=null)
					targets[i].target.material.mainTexture = targets[i].newTexture;
			}
		}
	}
}
