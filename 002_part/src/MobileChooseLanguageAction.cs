/*
 * When triggered, sets Translator's current language to the chosen value without loading.
 */
using UnityEngine;

[System.Serializable]
public class MobileChooseLanguageAction : BaseAction
{
		public	CurrentLanguage	language = CurrentLanguage.English;
	
		public override void OnAction()
		{
				Translator.SetCurrentLangWithoutLoad(language);
		}
}
