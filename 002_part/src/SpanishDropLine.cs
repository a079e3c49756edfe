/*
 * Shows translated text, and for Spanish or Italian inserts a line break at that language's index;
 * 0 means no break. E.g. index 4 turns "Hola mundo" into "Hola" and " mundo" on two lines.
 */
using UnityEngine;

[System.Serializable]
public class SpanishDropLine : MonoBehaviour
{
	public string textMessage = "";
	public TextMesh textTarget;
	
	public int insertPointspan = 0;
	public int insertPointItal = 0;
	
	// Use this for initialization
	void Start ()
	{
		textTarget.text = Translator.GetText(textMessage);
		if(Translator.LanguageState == CurrentLanguage.Spanish && insertPointspan != 0)
		{
			textTarget.text = Translator.GetText(textMessage).Insert(insertPointspan,"\n");
		}
		if(Translator.LanguageState == CurrentLanguage.Italian && insertPointItal != 0)
		{
			textTarget.text = Translator.GetText(textMessage).Insert(insertPointItal,"\n");
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
