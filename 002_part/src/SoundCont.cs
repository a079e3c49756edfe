/*
 * Keeps this object's AudioSource volume at half the product of the saved SFX and master volumes.
 * It is set in Start and again every frame so settings changes apply at once.
 */
using System;

[Serializable]
public class SoundCont : UnityEngine.MonoBehaviour
{
	public SoundCont()
	{
	}

	public virtual void Start()
	{
		this.audio.volume = saveLoadSettings.currentSettingsData.volumeSFX * (float)1 * (saveLoadSettings.currentSettingsData.volumeMaster * (float)1) * 0.5f;
	}

	public virtual void Update()
	{
		this.audio.volume = saveLoadSettings.currentSettingsData.volumeSFX * (float)1 * (saveLoadSettings.currentSettingsData.volumeMaster * (float)1) * 0.5f;
	}

	public virtual void Main()
	{
	}
}
