/*
 * Opens a pop-up by activating its root object, then fills the title with translated text and fits
 * the translated body between the left and right bounds.
 */
using UnityEngine;

[System.Serializable]
public class ShowMainMenuPopUp : BaseAction 
{
	public GameObject popupRoot;

	public string translatorTitle;
	public TextMesh titleText;

	public string translatorBody;
	public TextMesh bodyText;
	public Transform textLeft;
	public Transform textRight;

	public ShowMainMenuPopUp()
	{
		translatorTitle = string.Empty;
		translatorBody = string.Empty;
	}

	public override void OnAction()
	{
		// Without a root nothing is shown or filled in; each text part is also skipped when its
		// own references are missing.
		if( popupRoot == null)
			return;

		popupRoot.SetActive(true);
		
		if(titleText != null)
			titleText.text = Translator.GetText (translatorTitle);

		if(bodyText != null && textLeft != null && textRight != null)
			TextFormater.FitTextWithinWidth( Translator.GetText(translatorBody), bodyText, textLeft, textRight);
	}
}
