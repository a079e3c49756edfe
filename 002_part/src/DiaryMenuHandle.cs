/*
 * Shows a per-mission diary: a logo first, then the translated text for MissionUpto split into
 * pages that fit measured text areas. StartMenu fills pageStrings through SplitTextForPage and
 * shows the logo. Each DiaryContinue fades from the logo to the page, fades to the next page, or
 * changes to nextMenu after the last page. When the mission has a photo, the first page uses the
 * smaller area beside the image and later pages use the full area. Fades go through menuManger,
 * which calls the switch methods back.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[Serializable]
public class DiaryMenuHandle : MobileMenuHandle
{
	
	public string nextMenu = string.Empty;
	
	public MobileMenuManager menuManger;
	
	public TextMesh nonImageTextLocation;
	public TextMesh imageTextLocation;
	
	//use these for each test to work out available text space around boss image
	public Transform nonTextUpRight;
	public Transform nonTextBottomLeft;
	
	public Transform textUpRight;
	public Transform textBottomLeft;
	
	public Renderer imageRenderer;
	
	/// <summary>
	/// Pages built by SplitTextForPage, indexed by currentDiaryPage.
	/// </summary>
	List<string> pageStrings = new List<string>();
	int currentDiaryPage;
	
	public ScaleUsingCamera imageScale;
	
	public Vector2 photoOriginalSize = new Vector2(100,100);
	private bool photoLandscape;
	
	/// <summary>
	/// True while the logo shows; the first DiaryContinue only leaves the logo, because page 0 is
	/// already filled in.
	/// </summary>
	private bool onDiaryLogo = false;
	public GameObject diaryLogo;
	public GameObject diaryPageRoot;
	
	public PhotoCriteriaItem[] photos = new PhotoCriteriaItem[0];
	
	public override void StartMenu ()
	{
		base.StartMenu ();
		pageStrings.Clear();
		currentDiaryPage = 0;
		// The translation key is "Dir" plus the mission number, so mission 3 reads "Dir3".
		SplitTextForPage(Translator.GetText("Dir" + SaveLoadData.currentSaveData.MissionUpto.ToString()), SaveLoadData.currentSaveData.MissionUpto);
		
		onDiaryLogo = true;
		if(diaryLogo!=null && diaryPageRoot !=null)
		{
			diaryLogo.SetActive(true);
			diaryPageRoot.SetActive(false);
		}
	}
	
	public override void EndMenu ()
	{
		base.EndMenu ();
	}
	
	public virtual void DiaryContinue ()
	{
		if(onDiaryLogo)
		{
			menuManger.StartCallBackFade(new Action(SwitchDiaryToDiaryPage));
		}else{
			// The index advances before the check. With 2 pages, the second continue shows page 1
			// and the third goes to nextMenu.
			currentDiaryPage ++;
			if(currentDiaryPage < pageStrings.Count)
			{
				menuManger.StartCallBackFade(new Action(SwitchDiaryContent));
			}else
			{
				if(nextMenu.Length >0 && menuManger !=null)
				{
					menuManger.ChangeMenu(nextMenu);
				}
			}
		}
	}
	
	void SwitchDiaryContent()
	{
		// Pages after the first always use the full area with the image hidden.
		imageRenderer.gameObject.SetActive(false);
		imageTextLocation.text= string.Empty;
		nonImageTextLocation.text = pageStrings[currentDiaryPage];
	}
	
	void SwitchDiaryToDiaryPage()
	{
		if(diaryLogo!=null && diaryPageRoot !=null)
		{
			diaryLogo.SetActive(false);
			diaryPageRoot.SetActive(true);
		}
		onDiaryLogo = false;
	}
	
	string[] SplitTextForPage(string contentText, int levelID)
	{
		// If any area marker or text mesh is unset, nothing is split and pageStrings stays empty.
		if(nonTextUpRight == null || nonTextBottomLeft == null || textUpRight == null || textBottomLeft == null || imageTextLocation == null || nonImageTextLocation == null)
		{
		}else
		{
			int textHeight;
			
			int textWidth;
			
			int imageTextHeight;
			int imageTextWidth;
			//get height
			textHeight =  (int) (nonTextUpRight.position.y - nonTextBottomLeft.position.y);
			// get width
			textWidth = (int) (nonTextUpRight.position.x - nonTextBottomLeft.position.x);
			
			imageTextHeight = (int) (textUpRight.position.y - textBottomLeft.position.y);
			// get width
			imageTextWidth = (int) (textUpRight.position.x - textBottomLeft.position.x);
			
			
			
			//get photo
			bool imageIsOn = false;
			bool addingImageText = false;
			
			Texture currentPhoto = GetPhoto(levelID);
			if(currentPhoto != null)
			{
				imageRenderer.gameObject.SetActive(true);
				imageRenderer.renderer.material.mainTexture = currentPhoto;
				// The photo's original size is passed to the camera-based scaler.
				imageScale.originalTextureSize = photoOriginalSize;
				addingImageText = true;
				imageIsOn = true;
			}else
			{
				addingImageText = false;
				imageIsOn = false;
				imageRenderer.gameObject.SetActive(false);
			}
			
			string currentT = string.Empty;
			
			
			//set text locations
			nonImageTextLocation.text = string.Empty;
			imageTextLocation.text = string.Empty;
			
			
			// Each word is appended to the active text mesh and its rendered bounds are measured.
			// If the width overflows, the word goes on a new line; if the height then overflows,
			// the page ends and the word starts the next one.
			string[] words =contentText.Split(' ');
		
		
			for(int i = 0 ; i < words.Length; i ++)
			{
				if(addingImageText)
				{
					imageTextLocation.text = imageTextLocation.text + " " + words[i];
					if(imageTextLocation.renderer !=null)
					{
						if(imageTextLocation.renderer.bounds.size.x <= imageTextWidth)
						{
							// currentT holds the accepted text, and the mesh text is rebuilt from
							// it when a word overflows.
							currentT = currentT + " " + words[i];
						}else
						{
							imageTextLocation.text = currentT + "\n" + words[i];
							if(imageTextLocation.renderer.bounds.size.y <= imageTextHeight)
							{
								currentT = currentT + "\n" + words[i];
							}else
							{
								// When the image page is full it is stored and the rest flows into
								// the full-width area; addingImageText never turns back on, so
								// only the first page sits beside the image.
								pageStrings.Add(currentT);
								currentT = words[i];
								nonImageTextLocation.text = words[i];
								addingImageText = false;
							}
						}
					}
				}
				else
				{
					nonImageTextLocation.text = nonImageTextLocation.text + " " + words[i];
				
					
					if(nonImageTextLocation.renderer !=null)
					{
						if(nonImageTextLocation.renderer.bounds.size.x <= textWidth)
						{
							currentT = currentT + " " + words[i];
						}else
						{
							nonImageTextLocation.text = currentT + "\n" + words[i];
							if(nonImageTextLocation.renderer.bounds.size.y <= textHeight)
							{
								currentT = currentT + "\n" + words[i];
							}else
							{
								pageStrings.Add(currentT);
								currentT = words[i];
								nonImageTextLocation.text = words[i];
							}
						}
					}
				}
				
			}
			// The last page is added after the loop, so any split yields at least one page.
			pageStrings.Add(currentT);
			if(imageIsOn)
			{
				// Page 0 is shown right away, in the image area when there is a photo.
				imageTextLocation.text = pageStrings[currentDiaryPage] ;
				nonImageTextLocation.text = string.Empty;
			}else
			{
				nonImageTextLocation.text = pageStrings[currentDiaryPage];
				imageTextLocation.text = string.Empty;
			}
		}
		// Callers read the pages from pageStrings rather than from this return value.
		return null;
	}
	
	Texture GetPhoto(int photoID)
	{
		// Uses the first entry whose missionID matches, and also copies its size and orientation
		// into this handle's fields.
		for(int i = 0; i < photos.Length; i ++)
		{
			if(photos[i].missionID == photoID)
			{
				photoOriginalSize = photos[i].photoOriginalSize;
				photoLandscape = photos[i].photoLandscape;
				return photos[i].photo;
			}
		}
		return null;
	}
	
	[Serializable]
	public class PhotoCriteriaItem {
		public int missionID;
		public Texture photo ;
		public Vector2 photoOriginalSize = new Vector2(100,100);
		public bool photoLandscape;
	}
}
