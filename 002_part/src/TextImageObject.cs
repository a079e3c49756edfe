/*
 * Serializable data pairs: an image object with its input IDs, and an image ID with one input
 * binding.
 */
using UnityEngine;

[System.Serializable]
public class ImageWithInputIDs
{
	public GameObject imageObject;
	public string[] inputIDs;

	public ImageWithInputIDs()
	{
		inputIDs = new string[0];
	}
}


[System.Serializable]
public class TextImageObject
{
    public string imageID;
    public InputRequest bindingID;

	public TextImageObject()
	{
		imageID = string.Empty;
	}

}
