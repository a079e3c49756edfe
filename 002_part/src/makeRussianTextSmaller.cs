/*
 * On start, sets the TextMesh font size to newTextSize, truncated to an int and 50 by default,
 * when the language is Russian, Spanish, Italian, German or French; any other language keeps the
 * existing size.
 */
using UnityEngine;
using System;

[Serializable]
public class makeRussianTextSmaller : MonoBehaviour
{

	public float newTextSize;
	public TextMesh textTarget;

	public makeRussianTextSmaller ()
	{
		newTextSize = 50;
	}

	public virtual void Start ()
	{
	
		if (Translator.LanguageState == CurrentLanguage.Russian || Translator.LanguageState == CurrentLanguage.Spanish || Translator.LanguageState == CurrentLanguage.Italian || Translator.LanguageState == CurrentLanguage.German || Translator.LanguageState == CurrentLanguage.French) {
		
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
