/*
 * Ties one volume bar to the saved settings: VolumeBarID 0 is master, 1 is music and other values
 * are SFX. With a slider, SetOnOpen loads the saved level into it, SetValueFromSlider and
 * DynamicVolumeUpdate write it back live, and SaveOnExit stores it. Without a slider,
 * VolumeButtonDown steps BarScale within 0 to 100. SetScales runs on enable and every frame to
 * split the bar into two pieces by BarScale.
 */
using UnityEngine;


[System.Serializable]
public class VolumeBarController : MonoBehaviour {

public float BarScale = 100;
private float CurrentPercent = 100;
public Transform NIB;
public int BarType;
public VolumeOptionsController VolumeController;

public Transform ButtonLeftSide;
public Transform ButtonRightSide;
public SliderActionCaller volumeController;

private float OriginalScalex;

public int VolumeBarID;

public void SetValueFromSlider(float val)
{

// Ignores val and re-reads the slider through DynamicVolumeUpdate.
DynamicVolumeUpdate();

}

public void SetOnOpen()
{
// Starts at full volume and is replaced by the parsed saved level.
float value = 1.0f;

string valu = "";
if(VolumeBarID == 0)
	valu = saveLoadSettings.currentSettingsData.volumeMaster.ToString();
else if(VolumeBarID == 1)
	valu = saveLoadSettings.currentSettingsData.volumeMusic.ToString();
else
	valu = saveLoadSettings.currentSettingsData.volumeSFX.ToString();

if(valu != "")
{
float findVal = float.Parse(valu);
if(findVal != float.NaN)
value = findVal;
}

if(volumeController != null)
volumeController.SetSliderValue(value);
}


/// <summary>
/// With a slider, its value is stored; without one, BarScale times 0.01 is stored, so a BarScale of
/// 70 saves 0.7.
/// </summary>
public void SaveOnExit()
{
if(volumeController != null)
{
if(VolumeBarID == 0)
{
print(volumeController.GetSliderValue());
saveLoadSettings.currentSettingsData.volumeMaster = (float)volumeController.GetSliderValue();
}
else if(VolumeBarID == 1)
saveLoadSettings.currentSettingsData.volumeMusic = (float)volumeController.GetSliderValue();
else
saveLoadSettings.currentSettingsData.volumeSFX = (float)volumeController.GetSliderValue();
}
else
{
// This branch needs ID 2 for SFX, so other IDs store nothing here, unlike the slider branch.
if(VolumeBarID == 0)
saveLoadSettings.currentSettingsData.volumeMaster = BarScale* 0.01f;
else if(VolumeBarID == 1)
saveLoadSettings.currentSettingsData.volumeMusic = BarScale* 0.01f;
else if(VolumeBarID == 2)
saveLoadSettings.currentSettingsData.volumeSFX = BarScale* 0.01f;
}

}

public void DynamicVolumeUpdate()
{
if(volumeController != null)
{
if(VolumeBarID == 0)
saveLoadSettings.currentSettingsData.volumeMaster = (float)volumeController.GetSliderValue();
else if(VolumeBarID == 1)
saveLoadSettings.currentSettingsData.volumeMusic = (float)volumeController.GetSliderValue();
else
saveLoadSettings.currentSettingsData.volumeSFX = (float)volumeController.GetSliderValue();
}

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

// CurrentPercent is the unfilled share: a BarScale of 70 gives 30.
CurrentPercent = 100 - BarScale;



// The right piece width is the bar's scale times CurrentPercent / 100, so a bar x of 2 and 30
// percent gives 0.6; at 0 percent the float division yields infinity and the width becomes 0.
var difference = ((transform.localScale.x/((100/CurrentPercent))));

Vector3 rightScale = ButtonRightSide.localScale;
rightScale.x = difference;
rightScale.z = transform.localScale.z;
ButtonRightSide.localScale = rightScale;
Vector3 rightPosition = ButtonRightSide.position;
// Shifts the right piece so its right edge meets the bar's right edge.
rightPosition.x = transform.position.x - ((ButtonRightSide.renderer.bounds.size.x - renderer.bounds.size.x)/2);
ButtonRightSide.position = rightPosition;


if(NIB != null)
{
Vector3 nibPosition = NIB.position;
// The nib sits on the right piece's left edge, which is the boundary between the pieces, and is
// hidden at a BarScale of 0 or 100.
nibPosition.x = ButtonRightSide.position.x - (ButtonRightSide.renderer.bounds.size.x/2);
NIB.position = nibPosition;

	if(CurrentPercent >= 100)
		NIB.gameObject.SetActive(false);
	else if(CurrentPercent <= 0)
		NIB.gameObject.SetActive(false);
	else
		NIB.gameObject.SetActive(true);

}

// The left piece takes the rest, 1.4 for a bar x of 2 and a BarScale of 70, and is aligned to the
// bar's left edge below.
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
    SFXSpawn.PlaySound(transform.position, new string[] { "Button Click Menu" },10,1);

	if(LeftSide == true)
	{
	// Steps stay within 0 to 100: at 5 a left press does nothing, and at 95 a right press does
	// nothing.
	if(BarScale >= 10)
	BarScale -= 10;
	}
	else
	{
	if(BarScale <= 90)
	BarScale += 10;
	}

	if(BarType == 0)
	{

	}
	if(BarType == 1)
	{

	}
	if(BarType == 2)
	{
	
	}

		// Stores BarScale as a 0-1 volume, as SaveOnExit does without a slider.
		if(VolumeBarID == 0)
		saveLoadSettings.currentSettingsData.volumeMaster = BarScale* 0.01f;
		else if(VolumeBarID == 1)
		saveLoadSettings.currentSettingsData.volumeMusic = BarScale* 0.01f;
		else if(VolumeBarID == 2)
		saveLoadSettings.currentSettingsData.volumeSFX = BarScale* 0.01f;
	
}
}
