/*
 * On start, fills the TextMesh with the translation of textMessage; for Italian with a nonzero
 * insertPoint, it puts a line break at that character index.
 */
using UnityEngine;
using System;

[Serializable]
public class italiandropline : MonoBehaviour
{

	public string textMessage;
	public TextMesh textTarget;
	public int insertPoint;

	public italiandropline ()
	{
		textMessage = string.Empty;
	}

	public virtual void Start ()
	{
	
		textTarget.text =  Translator.GetText(textMessage);
		
		if (Translator.LanguageState == CurrentLanguage.Italian && insertPoint != 0) {
		
			// E.g. insertPoint 5 on "abcdefgh" gives "abcde\nfgh"; Insert throws if the index is
			// negative or past the text length.
			textTarget.text =  Translator.GetText(textMessage).Insert((int)insertPoint,"\n");
		
		}
	
	}
	
	public virtual void Update ()
	{

	}

	public virtual void Main ()
	{
	}
}
