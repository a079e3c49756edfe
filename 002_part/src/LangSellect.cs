/*
 * Language picker button: it plays the click sound, logs the chosen language name and passes the
 * matching CurrentLanguage value to Translator.SetCurrentLang.
 */
using System;
using UnityEngine;

[Serializable]
public class LangSellect : BaseAction {


	[Serializable]
	public enum MenuChoice
	{
		English,
		French,
		Italian,
		German,
		Russian,
		Spanish
	}
	public MenuChoice state;

	public override void OnAction()
	{
		SFXSpawn.PlaySound(transform.position, new string[1] { "Button Click Menu" }, 10, 1.0f);

		// Each MenuChoice maps one-to-one onto a CurrentLanguage member of the same name. A new
		// language needs an enum entry here as well as a case.
		switch (state)
		{
			case (MenuChoice.English):
				print("English");
				Translator.SetCurrentLang(CurrentLanguage.English);
				break;
			case (MenuChoice.French):
				print("French");
				Translator.SetCurrentLang(CurrentLanguage.French);
				break;
			case (MenuChoice.Italian):
				print("Italian");
				Translator.SetCurrentLang(CurrentLanguage.Italian);
				break;
			case (MenuChoice.German):
				print("German");
				Translator.SetCurrentLang(CurrentLanguage.German);
				break;
			case (MenuChoice.Russian):
				print("Russian");
				Translator.SetCurrentLang(CurrentLanguage.Russian);
				break;
			case (MenuChoice.Spanish):
				print("Spanish");
				Translator.SetCurrentLang(CurrentLanguage.Spanish);
				break;
			
			
		}	

	}
}
