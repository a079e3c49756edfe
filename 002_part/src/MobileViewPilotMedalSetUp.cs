/*
 * Shows a pilot's medals as a count-based row: it reads the selected player's medal total, turns
 * on the first N of five medal objects and hides the rest.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileViewPilotMedalSetUp : MonoBehaviour
{
	public GameObject militaryCrossGameObject;

	public GameObject croixDeGuerreGameObject;

	public GameObject distinguishedServiceGameObject;

	public GameObject legionDeHonourGameObject;

	public GameObject victoriaCrossGameObject;

	public virtual void SetUpData()
	{
		MobileViewPilotMedalSetUp mobileViewPilotMedalSetUp =  this;
		// Thresholds rise by one per object, so a total of 3 turns on the first three and turns
		// off the last two, and a total of 0 hides all five.
		mobileViewPilotMedalSetUp.SetObjectActive(militaryCrossGameObject, CharRec.GetMedalTotal(GlobalVars.PlayerSellected) > 0);
		mobileViewPilotMedalSetUp.SetObjectActive(croixDeGuerreGameObject, CharRec.GetMedalTotal(GlobalVars.PlayerSellected) > 1);
		mobileViewPilotMedalSetUp.SetObjectActive(distinguishedServiceGameObject, CharRec.GetMedalTotal(GlobalVars.PlayerSellected) > 2);
		mobileViewPilotMedalSetUp.SetObjectActive(legionDeHonourGameObject, CharRec.GetMedalTotal(GlobalVars.PlayerSellected) > 3);
		mobileViewPilotMedalSetUp.SetObjectActive(victoriaCrossGameObject, CharRec.GetMedalTotal(GlobalVars.PlayerSellected) > 4);
	}

	/// <summary>
	/// Skips unassigned references, so one missing medal object doesn't stop the others from being
	/// set.
	/// </summary>
	private void SetObjectActive(GameObject target, bool targetActive)
	{
		if ((UnityEngine.Object)target != (UnityEngine.Object)null)
		{
			target.SetActive(targetActive);
		}
	}

	public virtual void Main()
	{
	}
}
