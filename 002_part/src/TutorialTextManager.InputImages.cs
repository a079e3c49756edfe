using UnityEngine;

public partial class TutorialTextManager : MonoBehaviour {
	
	/// <summary>
	/// A copy of the key image for the input's current binding: an image listed for that binding
	/// in imageAndIDsList first, then the Enter, Space, Tab or Alt key image, then for any other
	/// keyboard key the blank key with the key's name on it. Null when there is none.
	/// </summary>
	private GameObject GetImageFromInputID(InputRequest inputID)
	{
		string bindingID = BindingTest.GetBindingIDFromInputEnum(inputID, usePrimaryController);
		
		GameObject image = SearchForImageFromID(bindingID);
		if(image != null)
			return image;
		
		GameObject keyImage = null;
		if(bindingID == "KBReturn")
			keyImage = enterKey;
		else if(bindingID == "KBSpace")
			keyImage = spaceKey;
		else if(bindingID == "KBTab")
			keyImage = tabKey;
		else if(bindingID == "KBLeftAlt" || bindingID == "KBRightAlt")
			keyImage = (Translator.LanguageState == CurrentLanguage.German) ? altGerman : altEnglish;
		else if(bindingID.StartsWith("KB"))
			keyImage = blankKey;
		
		if(keyImage == null)
			return null;
		
		image = GameObject.Instantiate(keyImage) as GameObject;
		
		if(keyImage == blankKey)
		{
			TextMesh[] keyNames = image.GetComponentsInChildren<TextMesh>();
			if(keyNames.Length > 0)
				keyNames[0].text = bindingID.Substring(2);
		}
		
		return image;
	}
}
