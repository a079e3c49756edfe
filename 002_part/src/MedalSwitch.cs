/*
 * Picks the medal texture once at Start from MedalGet.MedalGotType: values 1 to 5 map to the five
 * medal textures in field order and 10 maps to BackerMedal. Any other value leaves the material's
 * texture unchanged.
 */
using UnityEngine;


[System.Serializable]
public class MedalSwitch : MonoBehaviour {
public Texture2D MillCross;
public Texture2D CrosDe;
public Texture2D DistServe;
public Texture2D LegionDho;
public Texture2D VicCross;

public Texture2D BackerMedal;

void Start()
{
if(MedalGet.MedalGotType == 1)
	renderer.material.mainTexture = MillCross;

if(MedalGet.MedalGotType == 2)
	renderer.material.mainTexture = CrosDe;

if(MedalGet.MedalGotType == 3)
	renderer.material.mainTexture = DistServe;

if(MedalGet.MedalGotType == 4)
	renderer.material.mainTexture = LegionDho;

if(MedalGet.MedalGotType == 5)
	renderer.material.mainTexture = VicCross;

if(MedalGet.MedalGotType == 10)
	renderer.material.mainTexture = BackerMedal;
	
}
void Update()
{}
}
