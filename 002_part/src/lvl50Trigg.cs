/*
 * Once the save's MissionUpto reaches 50, sets it back to 0; Start also loads the "Thank you for
 * playing" scene, while Update only repeats the reset.
 */
using UnityEngine;
using System;

[Serializable]
public class lvl50Trigg : MonoBehaviour
{

	public lvl50Trigg ()
	{
	}

	public virtual void Start ()
	{
	
		if (SaveLoadData.currentSaveData.MissionUpto >= 50) {
		
			SaveLoadData.currentSaveData.MissionUpto = 0;
			Application.LoadLevel("Thank you for playing");
		
		}
	
	}
	
	public virtual void Update ()
	{
	
		if (SaveLoadData.currentSaveData.MissionUpto >= 50) {
		
			SaveLoadData.currentSaveData.MissionUpto = 0;
		
		}
	
	}

	public virtual void Main ()
	{
	}
}
