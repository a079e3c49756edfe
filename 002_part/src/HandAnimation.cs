/*
 * Slides the object to HandTarget along LerpCurve and steps through hand textures near arrival. It
 * then detaches MedalObject and slides back along LerpCurve2.
 */
using UnityEngine;


[System.Serializable]
public class HandAnimation : MonoBehaviour {

public float HandSpeed = 0.02f;
public Transform MedalObject;
public Texture2D[] HandTextures;


public Vector3 HandTarget;

public Vector3 HandStart;

public float CurrentLerpPos;
public float CurrentLerpPos2 = 0;

		public AnimationCurve LerpCurve = new AnimationCurve();

		public AnimationCurve LerpCurve2 = new AnimationCurve();

public float PinAnimTime;

void Start()
{
HandStart = transform.position;


}

void Update()
{
if(CurrentLerpPos <= 1)
{
// HandSpeed is progress per second, so 0.02 takes 50 seconds to reach 1.
CurrentLerpPos += Time.deltaTime * HandSpeed;
transform.position = Vector3.Lerp(HandStart,HandTarget, LerpCurve.Evaluate(CurrentLerpPos));
}

if(CurrentLerpPos >= 0.9f)
{
PinAnimTime += Time.deltaTime*5;
// PinAnimTime rises 5 per second, and times 6 floored it gives frames 0 to 5 (0.5 shows frame 3),
// so six textures are needed.
if(PinAnimTime >= 1)
renderer.material.mainTexture = HandTextures[Mathf.FloorToInt(5)];
else
renderer.material.mainTexture = HandTextures[Mathf.FloorToInt(PinAnimTime*6)];
}

if(CurrentLerpPos >= 1)
{
MedalObject.parent = null;
CurrentLerpPos2 += Time.deltaTime * HandSpeed;
transform.position = Vector3.Lerp(HandTarget,HandStart, LerpCurve2.Evaluate(CurrentLerpPos2));
}
}
}
