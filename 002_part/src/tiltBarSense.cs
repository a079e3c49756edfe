/*
 * Uses the same two-piece bar layout as VolumeBarController, but the slider edits the saved mobile
 * tilt sensitivity, with XAxis choosing the x or y component. SetOnOpen loads that value into
 * volumeController and SaveOnExit writes it back. DynamicVolumeUpdate and VolumeButtonDown are
 * empty, so slider moves reach the settings only on exit.
 */
using UnityEngine;

[System.Serializable]
public class tiltBarSense : MonoBehaviour {

public float BarScale = 100;
private float CurrentPercent = 100;
public Transform NIB;
public int BarType;
public VolumeOptionsController VolumeController;

public Transform ButtonLeftSide;
public Transform ButtonRightSide;
public SliderActionCaller volumeController;

private float OriginalScalex;

public bool XAxis = true;

public void SetValueFromSlider(float val)
{

DynamicVolumeUpdate();

}

public void SetOnOpen()
{
// Requires volumeController to be assigned before the call.
if(XAxis == true)
	volumeController.SetSliderValue(saveLoadSettings.currentSettingsData.mobileTiltSens.x);
	else
	volumeController.SetSliderValue(saveLoadSettings.currentSettingsData.mobileTiltSens.y);
}


public void SaveOnExit()
{
if(XAxis == true)
	saveLoadSettings.currentSettingsData.mobileTiltSens.x = (float)volumeController.GetSliderValue();
	else
	saveLoadSettings.currentSettingsData.mobileTiltSens.y = (float)volumeController.GetSliderValue();
}

public void DynamicVolumeUpdate()
{

}

void OnEnable()
{
SetScales();
}

void Update()
{
SetScales();
}

public void SetScales()
{
if(ButtonRightSide == null || ButtonLeftSide == null)
return;


if(BarType == 0)
{

}
if(BarType == 1)
{

}
if(BarType == 2)
{

}

// The split comes from BarScale alone, which this class never changes; a BarScale of 25 gives a
// CurrentPercent of 75.
CurrentPercent = 100 - BarScale;



// The right width is the bar scale times CurrentPercent / 100, e.g. 2 × 75 / 100 = 1.5, with the
// piece right-aligned to the bar.
var difference = ((transform.localScale.x/((100/CurrentPercent))));

Vector3 rightScale = ButtonRightSide.localScale;
rightScale.x = difference;
rightScale.z = transform.localScale.z;
ButtonRightSide.localScale = rightScale;
Vector3 rightPosition = ButtonRightSide.position;
rightPosition.x = transform.position.x - ((ButtonRightSide.renderer.bounds.size.x - renderer.bounds.size.x)/2);
ButtonRightSide.position = rightPosition;


if(NIB != null)
{
Vector3 nibPosition = NIB.position;
nibPosition.x = ButtonRightSide.position.x - (ButtonRightSide.renderer.bounds.size.x/2);
NIB.position = nibPosition;

	// The nib is hidden when BarScale reaches 0 or 100 or goes past either.
	if(CurrentPercent >= 100)
		NIB.gameObject.SetActive(false);
	else if(CurrentPercent <= 0)
		NIB.gameObject.SetActive(false);
	else
		NIB.gameObject.SetActive(true);

}

// The left piece gets the remaining 25 percent, 0.5 for a bar scale of 2, and is left-aligned.
var difference2 = ((transform.localScale.x/((100/(100-CurrentPercent)))));

Vector3 leftScale = ButtonLeftSide.localScale;
leftScale.x = difference2;
leftScale.z = transform.localScale.z;
ButtonLeftSide.localScale = leftScale;
Vector3 leftPosition = ButtonLeftSide.position;
leftPosition.x = transform.position.x - ((renderer.bounds.size.x - ButtonLeftSide.renderer.bounds.size.x)/2);
ButtonLeftSide.position = leftPosition;

}

public void VolumeButtonDown(bool LeftSide)
{
	
}
}
