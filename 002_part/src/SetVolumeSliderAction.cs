using UnityEngine;

[System.Serializable]
public class SetVolumeSliderAction : BaseAction
{
	[System.Serializable]
	public enum SoundBarType
	{
		MAIN = 0,
		BACKGROUND = 1,
		SFX = 2
	}

	public SliderActionCaller slider;
	public SoundBarType barType;

	public SetVolumeSliderAction()
	{
		barType = SoundBarType.MAIN;
	}

	/// <summary>
	/// Stores the slider value (0 to 1) in the shared settings, the scale the volume bars and the
	/// players read.
	/// </summary>
	public override void OnAction()
	{
		if(slider != null)
		{
			// A barType outside the three values falls through and changes nothing.
			switch(barType)
			{
				case SoundBarType.MAIN:
					saveLoadSettings.currentSettingsData.volumeMaster =(float)(slider.GetSliderValue());

					break;
				case SoundBarType.BACKGROUND:
					saveLoadSettings.currentSettingsData.volumeMusic =(float)(slider.GetSliderValue());

					break;
				case SoundBarType.SFX:
					saveLoadSettings.currentSettingsData.volumeSFX =(float)(slider.GetSliderValue());

					break;
			}
		}
	}
}
