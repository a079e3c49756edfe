/*
 * Builds GameObjects that show translated tutorial text within a width taken from two anchor
 * transforms. Plain text becomes one TextMesh wrapped at spaces. Text containing '@' is split into
 * words, with tokens swapped for key images and the other words grouped into TextMesh runs; these
 * are laid out line by line, stacked lineSpacing apart and recentred on their bounds. Every
 * created object is moved onto this manager's layer.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public partial class TutorialTextManager : MonoBehaviour {
	
	public Font font;
	public Material fontMaterial;
	public float characterSize = 12;
	public float fontSize = 64;
	public TextAnchor textAncher = TextAnchor.MiddleCenter;
	public float textAreaWidth = 400;
	public Transform rightPos;
	public Transform leftPos;
		
	public float lineSpacing = 75;
	
	public float imagePadding = 10;
	
	public TextImageObject[] textImages = new TextImageObject[0];
		
	
	public GameObject blankKey;
	
	public GameObject enterKey;
	public GameObject altEnglish;
	public GameObject altGerman;
	public GameObject spaceKey;
	public GameObject tabKey;
	
	
	public ImageWithInputIDs[] imageAndIDsList = new ImageWithInputIDs[0];
	
	private bool usePrimaryController = true;
	
	
	public void Start()
	{
		if(rightPos != null && leftPos != null)
			textAreaWidth = Vector3.Distance(rightPos.position, leftPos.position);
		
		BindingTest.SetUpInputNames();
		
		usePrimaryController = !BindingTest.GetXboxControllerPluggedIn();
	}
	
	public GameObject GetTextData(string textID)
	{
		if(font == null)
			return null;
		
		if(rightPos != null && leftPos != null)
			textAreaWidth = Vector3.Distance(rightPos.position, leftPos.position);
		
		string text = Translator.GetText(textID);
		GameObject returnObj = new GameObject();
		
		if(returnObj != null)
		{
			returnObj.name = "Tutorial Text: " + textID;
			
			
			if(text.Contains("@"))
				returnObj = GenerateTextObjectWithImages(returnObj, text);
			else
			{
				TextMesh txt = GenerateTextObject(returnObj, text);

					
				if(txt != null && txt.renderer != null)
					if(txt.renderer.bounds.size.x > textAreaWidth)
					{
						// Greedy wrap: each word plus a space is appended and measured, and on
						// overflow the last fitting text gets a newline and the word instead. For
						// example, with room for 'go to ' but not 'go to the ', the result is 'go
						// to \nthe '.
						string[] allwords = txt.text.Split(" ".ToCharArray());
						
						txt.text = "";
						
						string lastSucess = "";
				
						for(int i = 0; i < allwords.Length; i ++)
						{
							txt.text += allwords[i] + " ";
							
							if(txt.renderer.bounds.size.x > textAreaWidth)
							{
								lastSucess += "\n" + allwords[i] + " ";
								txt.text = lastSucess;
							}
							else
								lastSucess = txt.text;
						}
						
					}
			}
		}
		
		returnObj.layer = this.gameObject.layer;
		// Passing true includes inactive children, so every created line, run and image takes this
		// object's layer.
		Transform[] childern = returnObj.GetComponentsInChildren<Transform>(true);
		foreach(Transform child in childern)
		{
			child.gameObject.layer = this.gameObject.layer;
		}
			
		return returnObj;
	}
	
	private TextMesh GenerateTextObject(GameObject obj, string text)
	{
		if(font == null || obj == null)
			return null;
		
		TextMesh txt = obj.AddComponent("TextMesh") as TextMesh;
		txt.font = font;
		txt.text = text;
		
		txt.characterSize = characterSize;
		txt.fontSize = (int) fontSize;
		txt.anchor = textAncher;
		txt.alignment = TextAlignment.Center;
		
		if(obj.renderer != null)
			obj.renderer.material = fontMaterial;
		
		
		
		return txt;
		
	}
	
	private GameObject GenerateTextObjectWithImages(GameObject rootObj, string rawText)
	{
		if(font == null || rootObj == null)
			return null;
			
		string[] rawTextSplit = rawText.Split(" ".ToCharArray());
		
		// Holds one list of objects per output line. currentTextIndex points at the object in the
		// current line that the next plain word joins, if that object is a TextMesh.
		List<List<GameObject>> lines = new List<List<GameObject>>();
		
		lines.Add( new List<GameObject>() );
		
		int currentLineIndex = 0;
		int currentTextIndex = 0;
		
		for(int wordIndex = 0; wordIndex < rawTextSplit.Length; wordIndex++)
		{
			bool addedImage = false;
			
			string removedWord = string.Empty;
			
			if(rawTextSplit[wordIndex].Contains("@"))
			{
				int imageIndex = -1;
				
				// The loop does not stop at a match, so with duplicate IDs the last one wins.
				// Unmatched tokens and missing images are logged and dropped.
				for(int i = 0; i < textImages.Length; i++)
				{	
					if(textImages[i].imageID == rawTextSplit[wordIndex])
						imageIndex = i;
							
							
				}
				
				if(imageIndex != -1)
				{
					GameObject ImageObject = GetImageFromInputID(textImages[imageIndex].bindingID);
					
					if(ImageObject != null)
					{
						lines[currentLineIndex].Add(ImageObject);
						// Pointing at the image makes the next plain word start a new TextMesh run
						// after it, rather than joining an earlier run.
						currentTextIndex = lines[currentLineIndex].Count - 1;
						addedImage = true;
					}
					else
					{
						Debug.Log("Can't find the image for ID: " + textImages[imageIndex].bindingID.ToString() + " raw input code is: " + BindingTest.GetBindingIDFromInputEnum(textImages[imageIndex].bindingID, usePrimaryController));
					}
				}
				else
					Debug.Log("Could not find item " + rawTextSplit[wordIndex]);

			}
			else
			{
				if(lines[currentLineIndex].Count == 0)
				{
					lines[currentLineIndex].Add(CreateImageTextObject(rawTextSplit[wordIndex]));
					currentTextIndex = 0;
				}
				else
				{
					TextMesh curretTextMesh = lines[currentLineIndex][currentTextIndex].GetComponent<TextMesh>();
					
					if(curretTextMesh != null)
					{
						// Keeps the run's text from before this word so it can be restored if the
						// word overflows. It stays empty when the word starts a new object.
						removedWord = curretTextMesh.text;
						curretTextMesh.text = curretTextMesh.text + " " + rawTextSplit[wordIndex];
					}
					else
					{

						lines[currentLineIndex].Add(CreateImageTextObject(rawTextSplit[wordIndex]));
						currentTextIndex ++;
					}
				}
				
				addedImage = false;
			}
			
			// Only the item just added moves to a new line, and that line is not measured again,
			// so a single word or image wider than the area still overflows.
			if(GetLineWidth(lines[currentLineIndex]) > textAreaWidth)
			{
				//need to move to a new line
				if(addedImage)	//true if we added an image
				{
					lines.Add(new List<GameObject>());

					lines[currentLineIndex + 1].Add(lines[currentLineIndex][lines[currentLineIndex].Count - 1]);
					lines[currentLineIndex].RemoveAt(lines[currentLineIndex].Count - 1);
				
					currentLineIndex ++;
					
					currentTextIndex = 0;
				}
				else
				{
					// With no previous text the TextMesh held only the new word, so the
					// whole object is destroyed and the word is recreated on the next line.
					if(removedWord == string.Empty)
					{
						Destroy(lines[currentLineIndex][lines[currentLineIndex].Count - 1]);
						
						lines.Add(new List<GameObject>());
						
						currentLineIndex ++;
						
						currentTextIndex = 0;
						
						lines[currentLineIndex].Add(CreateImageTextObject(rawTextSplit[wordIndex]));//Need to creat the non spaced word
					}
					else
					{
						// Restores the last run to its text from before this word, then starts a
						// new line holding the word alone.
						TextMesh ln = lines[currentLineIndex][lines[currentLineIndex].Count - 1].GetComponent<TextMesh>();
						if(ln != null)
							ln.text = removedWord;
						
						lines.Add(new List<GameObject>());
						currentLineIndex ++;
						
						currentTextIndex = 0;
						
						lines[currentLineIndex].Add(CreateImageTextObject(rawTextSplit[wordIndex]));//Need to creat the non spaced word
					}
				}
			}
		}
		
		List<Transform> lineRoots = new List<Transform>();
		
		// Lines are centred vertically. With 3 lines and spacing 75, the first sits at y 112.5,
		// then 37.5, then -37.5.
		float linepos = ((float) lineSpacing * (float) lines.Count) * 0.5f;
		
		for(int lineCount = 0; lineCount < lines.Count; lineCount++)
		{
			GameObject lineRoot = new GameObject();
			lineRoot.name = "Line " + (lineCount + 1);
			lineRoot.transform.parent = rootObj.transform;
			lineRoots.Add(lineRoot.transform);
			
			
			
			float lineXPos = -(GetLineWidth(lines[lineCount]) / 2);
			
			for(int i = 0; i < lines[lineCount].Count; i ++)
			{
				lines[lineCount][i].transform.parent = lineRoot.transform;
				
				lines[lineCount][i].transform.position = lines[lineCount][i].transform.position.SetPosY(linepos);
				
				if(lines[lineCount][i].GetComponent<TextMesh>() != null)
				{
					lines[lineCount][i].transform.localPosition = lines[lineCount][i].transform.localPosition.SetPosX(lineXPos);
					
					lineXPos += lines[lineCount][i].renderer.bounds.size.x;
				}
				else
				{

					// Images are centre-anchored, so the cursor moves half the width plus padding
					// before and after. A 20-wide image with padding 10 advances it by 40, the
					// same amount GetLineWidth counts.
					float halfWidth = lines[lineCount][i].renderer.bounds.size.x / 2 + imagePadding;
					
					lineXPos += halfWidth;
					
					lines[lineCount][i].transform.localPosition = lines[lineCount][i].transform.localPosition.SetPosX(lineXPos);
					
					lineXPos += halfWidth;
				}
				

			}

			linepos -= (float) lineSpacing;
		}
		
		rootObj = CenteraliseChildern(rootObj, lineRoots);
			
		return rootObj;
		
	}
	
	/// <summary>
	/// Sums renderer widths and adds imagePadding on both sides of each object without a TextMesh;
	/// objects with no renderer add nothing. Example: a 100-wide run and a 20-wide image with
	/// padding 10 give 140.
	/// </summary>
	private float GetLineWidth(List<GameObject> lineData)
	{
		 
		float sum = 0;
		
		for(int i = 0; i < lineData.Count; i++)
		{
			if(lineData[i].renderer != null)
			{
				sum += lineData[i].renderer.bounds.size.x;
				
				if(lineData[i].GetComponent<TextMesh>() == null)
				{
					sum += imagePadding * 2;
				}
				
			}
		}
		
		return sum;	
	}
	
	private GameObject CreateImageTextObject(string text)
	{
		GameObject txtObj = new GameObject();
		
		if(txtObj != null && font != null)
		{
			TextMesh txt = txtObj.AddComponent("TextMesh") as TextMesh;
			txt.font = font;
			txt.text = text;
			
			txt.characterSize = characterSize;
			txt.fontSize = (int) fontSize;
			// A left anchor makes localPosition.x the run's left edge, which the layout loop
			// relies on. Without a font, the object gets no TextMesh at all.
			txt.anchor = TextAnchor.MiddleLeft;
			txt.alignment = TextAlignment.Left;
			
			if(txtObj.renderer != null)
				txtObj.renderer.material = fontMaterial;
		}
		
		return txtObj;
	}
	
	private GameObject CenteraliseChildern(GameObject obj, List<Transform> lineRoots)
	{
		if(obj != null)
		{
			// A default Bounds is zero-sized at the origin and Encapsulate only grows it, so the
			// combined box always includes the world origin.
			Bounds allChildern = new Bounds();
			
			Renderer[] childernVisuals = obj.GetComponentsInChildren<Renderer>() as Renderer[];
			
			for(int i = 0; i < childernVisuals.Length; i++)
			{
				if(childernVisuals[i] != null)
				{ 
					allChildern.Encapsulate(childernVisuals[i].bounds);
				}
			}
			
			for(int i = 0; i < lineRoots.Count; i++)
			{
				if(childernVisuals[i] != null)
				{ 
					float val  = lineRoots[i].localPosition.x - allChildern.center.x;
					lineRoots[i].localPosition = lineRoots[i].localPosition.SetPosX(val);
					
					val = lineRoots[i].localPosition.y - allChildern.center.y;
					lineRoots[i].localPosition = lineRoots[i].localPosition.SetPosY(val);
				}
				
			}
		}
		
		return obj;
	}
	
	/// <summary>
	/// Linear search in which the first entry listing the ID wins. It returns a fresh instance, or
	/// null when no entry with an image lists the ID.
	/// </summary>
	private GameObject SearchForImageFromID(string inputID)
	{
		for(int i = 0; i < imageAndIDsList.Length; i++)
		{
			if(imageAndIDsList[i] != null && imageAndIDsList[i].imageObject != null)
			{
				for(int j = 0; j < imageAndIDsList[i].inputIDs.Length; j++)
				{
					if(inputID == imageAndIDsList[i].inputIDs[j])
					{
						return GameObject.Instantiate(imageAndIDsList[i].imageObject) as GameObject;
					}
				}
			}
		}
		
		return null;
	}
	
}
