/*
 * Logs debugText and, when a TextMesh is assigned, also shows that text in it.
 */
using System;
using UnityEngine;

[Serializable]
public class DebugAction : BaseAction
{
	public string debugText = "Text";
	public TextMesh textMesh;

	public override void OnAction()
	{
		Debug.Log(debugText);
		if (textMesh != null)
			textMesh.text = debugText;
	}
		
}
