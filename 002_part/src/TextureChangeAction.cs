/*
 * Records the target's local scale into originalScale whenever the component is enabled, with
 * targetScale defaulting to one on every axis.
 */
using UnityEngine;

[System.Serializable]
public class TextureChangeAction : BaseAction {

	
	public Transform target;
	public Vector3 targetScale;

	private Vector3 originalScale;

	public TextureChangeAction () {

		targetScale = new Vector3(1,1,1);

		originalScale = new Vector3();
	}
	
	public virtual void OnEnable()
	{
		GetOriginalScale();
	}

	public override void OnAction()
	{
		if(currentlyOn)
		{
			if(target != null)
			{
				
			}
		}
	}

	private void GetOriginalScale()
	{
		if(target != null)
			originalScale = target.transform.localScale;
	}
}
