/*
 * On start, sets the target TextMesh font size to newTextSize, truncated to an int and 50 by
 * default, only when the language is German.
 */
using UnityEngine;
using System;

[Serializable]
public class germanSmaller : MonoBehaviour
{

	public float newTextSize;
	public TextMesh textTarget;

	public germanSmaller ()
	{
		newTextSize = 50;
	}

	public virtual void Start ()
	{
	
		if (Translator.LanguageState == CurrentLanguage.German) {
		
			textTarget.fontSize = (int)newTextSize;
		
		}
	
	}
	
	public virtual void Update ()
	{

	}

	public virtual void Main ()
	{
	}
}
