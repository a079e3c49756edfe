/*
 * Eases a flap's local x angle toward the middle, up or down angle picked by NotorUporDown, and
 * pins y and z to set values on every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class FlapStatus : MonoBehaviour
{
	public float YRot;
	public float ZRot;
	
	public int NotorUporDown = 0;
	public static class WingFlapStatus { public const int NONE = 0, UPP = 1, DOWN = 2; }
	public float MidRotation;
	public float UpRotation = 20;
	/// <summary>
	/// 340 degrees is the same as -20, so LerpAngle moves through 0.
	/// </summary>
	public float DownRotation = 360 -20;
	
	public virtual void Update()
	{
		float xCurr = 0;
		
		// With a factor of deltaTime × 5, each 60 fps frame closes about 8% of the remaining gap.
		// A value outside the three constants leaves xCurr at 0.
		if(NotorUporDown == WingFlapStatus.NONE)
			xCurr = Mathf.LerpAngle(transform.localEulerAngles.x, MidRotation, Time.deltaTime * 5);
		else if(NotorUporDown == WingFlapStatus.UPP)
			xCurr = Mathf.LerpAngle(transform.localEulerAngles.x, UpRotation, Time.deltaTime * 5);
		else if(NotorUporDown == WingFlapStatus.DOWN)
			xCurr = Mathf.LerpAngle(transform.localEulerAngles.x, DownRotation, Time.deltaTime * 5);
	
		Vector3 angles = transform.localEulerAngles;
		angles.x = xCurr;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.y = YRot;
		transform.localEulerAngles = angles;
		angles = transform.localEulerAngles;
		angles.z = ZRot;
		transform.localEulerAngles = angles;
		
		
	}	
}
