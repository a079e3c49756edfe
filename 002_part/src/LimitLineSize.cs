/*
 * Word-wraps text to lineLength characters with the same steps as Handyfunctions.GetWrappedText,
 * so both give identical output for the same input.
 */
using UnityEngine;

[System.Serializable]
public class LimitLineSize : MonoBehaviour
{
	public LimitLineSize()
	{}

	// this is the lineLength for the b&r
	public static string ProduceBRFont(string input, int lineLength)
	{
		string[] wordsArray = input.Split('\n');
		string NewStringToRet = "";

		foreach(string s in wordsArray)
		{
			string[] innerArrayHold = s.Split(' ');
			string BuildString = "";

			foreach(string g in innerArrayHold)
			{
				string extensionLength = BuildString + " " + g;

				// A word moves to a new line only when the line plus a space and the word is
				// longer than lineLength, so an exact fit stays.
				if(extensionLength.Length > lineLength)
				{
					NewStringToRet = NewStringToRet + BuildString + "\n ";
					BuildString = g;
				}
				else
				{
					BuildString = extensionLength;
				}
			}

			NewStringToRet = NewStringToRet + BuildString + "\n";
		}

		return NewStringToRet;
	}

}
