/*
 * Writes the selected player's service record into text meshes. SetUpData finds the character at
 * GlobalVars.PlayerSellected in the current save, then fills in the name, rank, mission counts,
 * skill rank names and kill counts by aircraft type. Every write goes through SetText, which skips
 * unassigned text fields.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileViewPilotMissionInfo : MonoBehaviour
{
	public TextMesh pilotNameText;

	public TextMesh pilotRankText;

	public TextMesh missionsText;

	public TextMesh ditchText;

	public TextMesh reprimandsText;

	public TextMesh dogfightText;

	public TextMesh bombingText;

	public TextMesh strafingText;

	public TextMesh flyingText;

	public TextMesh mechText;

	public TextMesh shootingText;

	public TextMesh staminaText;

	public TextMesh planeKillsText;

	public TextMesh biplaneKillsText;

	public TextMesh triplaneKillsText;

	public TextMesh balloonsKillsText;

	public virtual void SetUpData()
	{
		MobileViewPilotMissionInfo mobileViewPilotMissionInfo =  this;
		// An index outside the save's character list, or a null entry, leaves every text as it
		// was.
		if (GlobalVars.PlayerSellected >= 0 && GlobalVars.PlayerSellected < SaveLoadData.currentSaveData.characters.Count)
		{
			Character character = SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected];
			if (character != (object)null)
			{
				mobileViewPilotMissionInfo.SetText(pilotNameText, character.name);
				mobileViewPilotMissionInfo.SetText(pilotRankText, CharRec.GetPlayerRank(GlobalVars.PlayerSellected));
				// Total missions is the sum of the three mission types; for example, 4 dogfight, 2
				// strafing and 1 bombing show 7.
				mobileViewPilotMissionInfo.SetText(missionsText, (character.dogfightMissions + character.strafingMissions + character.bombingMissions).ToString());
				mobileViewPilotMissionInfo.SetText(ditchText, character.ditches.ToString());
				mobileViewPilotMissionInfo.SetText(reprimandsText, character.repromands.ToString());
				mobileViewPilotMissionInfo.SetText(dogfightText, character.dogfightMissions.ToString());
				mobileViewPilotMissionInfo.SetText(bombingText, character.bombingMissions.ToString());
				mobileViewPilotMissionInfo.SetText(strafingText, character.strafingMissions.ToString());
				// Skill indices are not passed in the order of the fields: 0 goes to flying, 2 to
				// mech, 3 to shooting and 1 to stamina, and each index is used for both the rank
				// lookup and the rank name.
				mobileViewPilotMissionInfo.SetText(flyingText, Translator.GetSkillRankName(0, CharRec.GetPlayerRank(GlobalVars.PlayerSellected, 0)));
				mobileViewPilotMissionInfo.SetText(mechText, Translator.GetSkillRankName(2, CharRec.GetPlayerRank(GlobalVars.PlayerSellected, 2)));
				mobileViewPilotMissionInfo.SetText(shootingText, Translator.GetSkillRankName(3, CharRec.GetPlayerRank(GlobalVars.PlayerSellected, 3)));
				mobileViewPilotMissionInfo.SetText(staminaText, Translator.GetSkillRankName(1, CharRec.GetPlayerRank(GlobalVars.PlayerSellected, 1)));
				// Kill counts use type indices 0 to 3, written to the plane, biplane, triplane and
				// balloon fields in that order.
				mobileViewPilotMissionInfo.SetText(planeKillsText, CharRec.RequestSpecificKills(GlobalVars.PlayerSellected, 0).ToString());
				mobileViewPilotMissionInfo.SetText(biplaneKillsText, CharRec.RequestSpecificKills(GlobalVars.PlayerSellected, 1).ToString());
				mobileViewPilotMissionInfo.SetText(triplaneKillsText, CharRec.RequestSpecificKills(GlobalVars.PlayerSellected, 2).ToString());
				mobileViewPilotMissionInfo.SetText(balloonsKillsText, CharRec.RequestSpecificKills(GlobalVars.PlayerSellected, 3).ToString());
			}
		}
	}

	private void SetText(TextMesh textMesh, string text)
	{
		if ((UnityEngine.Object)textMesh != (UnityEngine.Object)null)
		{
			textMesh.text = text;
		}
	}

	public virtual void Main()
	{
	}
}
