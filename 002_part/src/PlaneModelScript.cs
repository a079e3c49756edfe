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
	
	/// <summary>
	/// Shows the state PlaneScript reports each frame. Flying, "00" to "22": the first digit is the
	/// turn (0 straight, 1 right, 2 left) and the second the climb (0 level, 1 down, 2 up); the
	/// rotor spins at SpinSpeed and the model eases into the bank and pitch. Crashing, "999": the
	/// first call shows the falling model and plays the going-down sound, then the model rolls
	/// over from StartAngleFall at SpinSpeed degrees a second.
	/// </summary>
	public void UpdateModel(string state)
	{
		if(state == "999")
		{
			if(!StartedFall)
			{
				StartedFall = true;
				CurrentAngleFall = StartAngleFall;
				if(FallyModel != null)
					FallyModel.gameObject.SetActive(true);
				if(audio != null && PlaneGoingDownSound != null)
				{
					audio.clip = PlaneGoingDownSound;
					audio.Play();
				}
			}
			CurrentAngleFall += SpinSpeed * Time.deltaTime * DogfightController.GlobalSpeed;
			transform.localRotation = Quaternion.Euler(0, 0, CurrentAngleFall);
			return;
		}
		
		if(SpinnyModel != null)
			SpinnyModel.Rotate(0, 0, SpinSpeed * Time.deltaTime * DogfightController.GlobalSpeed);
		
		float roll = (state[0] == '1') ? -30 : ((state[0] == '2') ? 30 : 0);
		float pitch = (state[1] == '1') ? 15 : ((state[1] == '2') ? -15 : 0);
		transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(pitch, 0, roll), Time.deltaTime * 2 * DogfightController.GlobalSpeed);
	}
}
