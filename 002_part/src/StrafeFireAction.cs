/*
 * Input action whose pressed flag flips on each OnAction call, so two calls restore its previous
 * value.
 */
using UnityEngine;

[System.Serializable]
public class StrafeFireAction : BaseAction
{
	public bool pressed = false;
	
	public override void OnAction()
	{
		// get opisit state
		this.pressed = (this.pressed == true) ? false : true;
	}
}
