/*
 * Plays the menu click sound at this object's position, then passes the side flag and skill index
 * to the main menu.
 */
using UnityEngine;

[System.Serializable]
public class SkillBarChangeAction : BaseAction {

	public bool LeftRight;
	public int SkillChosen;
	public MainMenu MainMenuScript;

	public SkillBarChangeAction () {
	}

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position,new string[] {"Button Click Menu"},10,1);
		MainMenuScript.SkillButtonPressed(LeftRight,SkillChosen);
	}

}
