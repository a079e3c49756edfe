using System;
using UnityEngine;

[System.Serializable]
public class PilotNameInput : MonoBehaviour
{
	public TextMesh TextObject;
	public bool Locked;
	public bool Waited;
	public ControllerNavigationItem buttonTargetObject;
	public ControllerNavigationController menuController;
	public string HoldString = string.Empty;
	
	public bool JustExitedEmpty;
	
	[System.NonSerialized]
    static public string[] WhiteListedChars;
	

	/// <summary>
	/// While unlocked, takes what is typed this frame: listed characters are added, backspace drops
	/// the last one. Return with a name hands the controller the accept button once MainMenu shows
	/// it (Waited); Return on an empty name only sets JustExitedEmpty, as there is none to accept.
	/// </summary>
	virtual public void Update()
	{
		if (Locked)
			return;

		foreach (char c in Input.inputString)
		{
			if (c == '\b')
			{
				if (HoldString.Length != 0)
					HoldString = HoldString.Substring(0, HoldString.Length - 1);
			}
			else if (c == '\n' || c == '\r')
			{
				JustExitedEmpty = HoldString == string.Empty;
				Waited = !JustExitedEmpty;
			}
			else
				HoldString += WhiteListText(c.ToString());
		}

		if (Waited && buttonTargetObject.gameObject.activeInHierarchy)
		{
			Waited = false;
			menuController.SetSpecificButtonAsActive(buttonTargetObject);
		}

		TextObject.text = HoldString;
	}

    virtual public void OnDisable()
    {
        TextObject.text = string.Empty;
    }

	/// <summary>
	/// Returns the character only when it is listed, otherwise an empty string, so filtered input
	/// drops it; WhiteListedChars must be filled by Main first.
	/// </summary>
	static public string WhiteListText(string charin)
	{
		int i = 0;

		while (i < WhiteListedChars.Length)
		{
			if (WhiteListedChars[i] == charin)
				return charin;

			i++;
		}

		return string.Empty;
	}
	
	virtual public void Main ()
	{
		// Only letters and space are accepted; digits and punctuation are filtered out.
		WhiteListedChars = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","U","R","S"
			,"T","V","P","W","X","Y","Z","a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","u","r","s","t","v","p","w","x","y","z"," "};
	}
}
