using UnityEngine;

public partial class GUITextExp : MonoBehaviour
{
	/// <summary>
	/// Puts TextString on TextObject, wrapped to TextWrapSize characters when TextWrap is set, in
	/// the chosen font, colour and size, anchored by state.
	/// </summary>
	virtual public void DealWithText ()
	{
		if(TextObject == null)
			return;
		
		if(TextWrap)
			TextObject.text = Handyfunctions.GetWrappedText(TextString, TextWrapSize);
		else
			TextObject.text = TextString;
		
		if(TextFont != null)
			TextObject.font = TextFont;
		TextObject.color = TextColor;
		TextObject.characterSize = TextSize;
		
		if(state == TextPosition.Center)
			TextObject.anchor = TextAnchor.MiddleCenter;
		else if(state == TextPosition.TopLeft)
			TextObject.anchor = TextAnchor.UpperLeft;
		else
			TextObject.anchor = TextAnchor.MiddleLeft;
	}
}
