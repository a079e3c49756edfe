/*
 * Holds a GUI skin plus mission and language indices; its Main method is empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class MissionEditorV2 : MonoBehaviour
{
	public GUISkin customSkin;

	public int CurrentMission;

	public int CurrentLanguage;

	public virtual void Main()
	{
	}
}
