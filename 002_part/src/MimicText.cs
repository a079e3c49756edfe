/*
 * Copies TextMimic's text into TextObject every frame and blanks TextObject when this component is
 * disabled.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MimicText : MonoBehaviour
{
	public TextMesh TextMimic;
	public TextMesh TextObject;
	
	virtual public void Start ()
	{
		
	}
	
	virtual public void OnDisable ()
	{
		TextObject.text = string.Empty;
	}
	
	virtual public void Update ()
	{
		TextObject.text = TextMimic.text;
	}
}
