/*
Script used on pilots to have them fake move their head towards enemy planes,
and visually adhere to the banking of the planes
*/

using UnityEngine;

[System.Serializable]
public class MovePilotScript  : MonoBehaviour  {
//variable called via code to control the movement of the hats/helmets
public Vector3  StartingRotation;
//variables fed by code dictating the ammount of force to be moved by (clamped to be between -5 and 5)
public Vector2  MoveForces;
public Vector2  JitterOffser;
public float  MaximumAngleIncreace = 5f;

public virtual void  Start (){
}

//every update update the force clamps and calculate an extra rotation using it (up, down, left, right etc..)
public virtual void  Update (){
	
// Both values are clamped every frame, so inspector or code can write any number here and it is
// pulled back into range before use.
MoveForces = new Vector2(Mathf.Clamp(MoveForces.x,-5,5),Mathf.Clamp(MoveForces.y,-5,5));
JitterOffser = new Vector2(Mathf.Clamp(JitterOffser.x,-1,1),Mathf.Clamp(JitterOffser.y,-1,1));
	
Vector2 Moveing = new Vector2(MoveForces.x,MoveForces.y);
// MoveForces.x tilts around the local X axis and MoveForces.y around Z, on top of
// StartingRotation; the Y of StartingRotation is never offset.
Vector3 EulerAngles = new Vector3(StartingRotation.x+Moveing.x,StartingRotation.y,StartingRotation.z+Moveing.y);
//note that if you decide to use an animation to move them this will interrupt the rotation this script controls..
Quaternion angles = Quaternion.Euler(EulerAngles);
// Slerp factor is deltaTime*5*GlobalSpeed, so at 60 fps and GlobalSpeed 1 the head closes about 8%
// of the gap each frame.
transform.localRotation = Quaternion.Slerp(transform.localRotation,angles,Time.deltaTime*5*DogfightController.GlobalSpeed);	
}
}
