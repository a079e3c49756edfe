using UnityEngine;

public partial class SetText : MonoBehaviour
{
	/// <summary>
	/// Shows the current language's text for TextTarget on this object's TextMesh.
	/// </summary>
	public void GetTranslation ()
	{
		GetComponent<TextMesh>().text = Translator.GetText(TextTarget);
	}
}
