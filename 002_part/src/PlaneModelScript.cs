using System;
using UnityEngine;

[Serializable]
public class PlaneModelScript : MonoBehaviour
{
	public AudioClip PlaneGoingDownSound;
	public AudioClip PlaneEngine;
	
	public Transform FallyModel;
	public Transform SpinnyModel;
	public bool StartedFall;
	
	public float StartAngleFall = 0;
	public float CurrentAngleFall = 0;
	public float SpinSpeed;
	
	
	public Transform[] Guns;
}
