/*
 * Plays only the menu click sound at this object's position when triggered.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickeddSound : BaseAction
{
	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);
	}
}
