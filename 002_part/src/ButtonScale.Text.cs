using UnityEngine;

public partial class ButtonScale : MonoBehaviour
{
	/// <summary>
	/// Puts TextString on the button's label, wrapped to Wraplength characters when WrapText is
	/// set, in the chosen font, colour and size, anchored by state.
	/// </summary>
	public void DealWithText()
	{
		if( WrapText == true )
			wallTxt.text = Handyfunctions.GetWrappedText(TextString, Wraplength);
		else
			wallTxt.text = TextString;
		
		if( FontUsed != null )
			wallTxt.font = FontUsed;
		wallTxt.color = FontColor;
		wallTxt.fontSize = LocalFontSize;
		
		if( state == FontPosition.TopLeft )
			wallTxt.anchor = TextAnchor.UpperLeft;
		else
			wallTxt.anchor = TextAnchor.MiddleCenter;
	}
}
