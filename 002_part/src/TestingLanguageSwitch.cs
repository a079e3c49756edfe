/*
 * Lets the language be switched from the inspector while playing. Start applies currentLang, and
 * Update reapplies it whenever it differs from the last value applied.
 */
using System;
using UnityEngine;

[Serializable]
public class TestingLanguageSwitch : MonoBehaviour
{
	public CurrentLanguage currentLang = CurrentLanguage.English;
	private CurrentLanguage lastLang = CurrentLanguage.English;
	
	public virtual void Start()
	{
		Translator.SetCurrentLangWithoutLoad( currentLang);
		lastLang = currentLang;
	}
	
	public virtual void Update()
	{
		if ( currentLang != lastLang )
		{
			Translator.SetCurrentLangWithoutLoad( currentLang);
			lastLang = currentLang;
		}
	}
}
