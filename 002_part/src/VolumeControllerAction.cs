/*
 * When the action fires and both references are set, passes the slider's value on to the volume
 * bar.
 */
using UnityEngine;

[System.Serializable]
public class VolumeControllerAction : BaseAction {

public SliderActionCaller slider;
public VolumeBarController volumeController;

public override void OnAction()
{
	if(slider !=null && volumeController != null)
	{
	volumeController.SetValueFromSlider((float)slider.GetSliderValue());
	}
}

}
