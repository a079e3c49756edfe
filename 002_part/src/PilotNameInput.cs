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
