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
	/// Stores the slider value scaled to 0 to 100 in the shared settings. For example, 0.6 is saved
	/// as 60.
	/// </summary>
	public override void OnAction()
	{
		if(slider != null)
		{
			// A barType outside the three values falls through and changes nothing.
			switch(barType)
			{
				case SoundBarType.MAIN:
					saveLoadSettings.currentSettingsData.volumeMaster =(float)(100 * slider.GetSliderValue());

					break;
				case SoundBarType.BACKGROUND:
					saveLoadSettings.currentSettingsData.volumeMusic =(float)(100 * slider.GetSliderValue());

					break;
				case SoundBarType.SFX:
					saveLoadSettings.currentSettingsData.volumeSFX =(float)(100 * slider.GetSliderValue());

					break;
			}
		}
	}
}
