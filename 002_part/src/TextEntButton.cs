/*
 * Button action holding a PilotNameInput reference; triggering it has no effect.
 */
using UnityEngine;

[System.Serializable]
public class TextEntButton : BaseAction {

	public PilotNameInput NameScript;

	public TextEntButton () {
	}

	public override void OnAction()
	{
		
	}

}
