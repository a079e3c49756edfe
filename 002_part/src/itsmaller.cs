/*
 * On start, sets the target TextMesh font size to newTextSize, truncated to an int and 50 by
 * default, only for Italian.
 */
using UnityEngine;
using System;

[Serializable]
public class itsmaller : MonoBehaviour
{

	public float newTextSize;
	public TextMesh textTarget;

	public itsmaller ()
	{
		newTextSize = 50;
	}

	public virtual void Start ()
	{
	
		if (Translator.LanguageState == CurrentLanguage.Italian) {
		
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
