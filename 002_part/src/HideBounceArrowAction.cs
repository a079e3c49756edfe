/*
 * An action that fades out the bouncing arrow, finding one in the scene if none is assigned.
 */
using UnityEngine;

[System.Serializable]
public class HideBounceArrowAction : BaseAction {
	public MobileArrowBounce	arrow;
	
	public virtual void Start () {
		if(arrow == null)
			arrow = FindObjectOfType<MobileArrowBounce>();
	}
	
	public override void OnAction () {
		// Repeats the Start lookup, so the action still works if no arrow existed when Start ran.
		if(arrow == null)
			arrow = FindObjectOfType<MobileArrowBounce>();
		
		if(arrow != null)
			arrow.HideArrow();
	}
}
