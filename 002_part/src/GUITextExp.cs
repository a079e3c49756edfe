/*
 * Holds text, font, colour, size, wrap and offset settings for a TextMesh and calls DealWithText
 * each frame, in the editor too because of ExecuteInEditMode.
 */
using System;
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public partial class GUITextExp : MonoBehaviour
{
	public string TextString = string.Empty;
	public Font TextFont;
	public Color TextColor = new Color();
	public float TextSize=1f;
	public TextPosition state;
	public bool TextWrap;
	public int TextWrapSize;
	public Vector2 TextOffset;
	
	public TextMesh TextObject;
	
	virtual public void Update ()
	{
		DealWithText();
	}
	
	
}
