/*
A script for use on the players plane. This makes the plane take a spinning, downward course caused by damage from attackers
After that and certain ammount of time has passed the screen will turn red and the mission will end.
*/
using System;
using UnityEngine;

[System.Serializable]
public class CrashingPlane  : MonoBehaviour  {
//normal variables to control the downward speed and the turn towards the ground.
public float  MoveSpeed = 500f;
public bool  FaceGround;
public float  FaceGroundSpeed = 0.2f;
public float  StartingAngle;
public float  EndingAngle = 90f;
public float  LerpAmmount;
//variables that control the spinny device known as the propeller (or propeller area)
public Transform  SpinnyObject;
public float  RotationSpeed = 300f;
//reference to the killscreen script responsible for turning the screen red when the player is killed
public CrashyOverlay  CrashyOverlayScript;

//starts the killscreen when this plane takes off?
public virtual void  Start (){
// Crashing is set on Start, so the overlay begins its quick flash as soon as this component
// becomes active.
CrashyOverlayScript.Crashing = true;
}
public virtual void  Update (){
//move da plane down
transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed, Space.Self);
//spinny spinny part
SpinnyObject.Rotate(Vector3.forward * Time.deltaTime * RotationSpeed);

//gradually face the plane in a downwards direction
if(!FaceGround){
	// LerpAmmount reaches 1 after 1/FaceGroundSpeed seconds, which is 5 seconds at the default
	// 0.2.
	if (LerpAmmount < 1)
		LerpAmmount += Time.deltaTime * FaceGroundSpeed;
	else {
		LerpAmmount = 1;
		// Once FaceGround is true the rotation is no longer overwritten, so the pitch stays at
		// EndingAngle and Y and Z stay zero.
		FaceGround = true;
	}
	
	float AngleX = Mathf.LerpAngle(StartingAngle, EndingAngle, LerpAmmount);
	// Y and Z rotation are forced to zero each frame while turning, so any yaw or roll on the
	// plane is discarded.
	transform.eulerAngles = new Vector3(AngleX,0,0);
}

//once the plane has reached a certain height above the ground tell the killscreen to goto blackness (mission failed)
if(transform.position.y <= 200){
	CrashyOverlayScript.FadeOut = true;
	CrashyOverlayScript.BlackNotRed = true;
}
}
}
