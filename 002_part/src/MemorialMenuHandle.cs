/*
 * Rebuilds the memorial list each time the menu opens. Old rows are destroyed. Then one row per
 * saved memorial is instantiated under listParent, spaced listItemHeight apart, and filled with
 * rank and name, death date, missions and kills. The background is then resized to cover the list
 * by tiling a repeating section.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class MemorialMenuHandle : MobileMenuHandle {
	public Transform				listParent;
	public GameObject				listItem;
	public float 					listItemHeight = 50;
	
	public float					repeateOriginalSizeY = 158;
	public ScaleUsingCamera			repeateScaleUsingCamera;
	public Renderer 				repeateSectionRenderer;
	public QuadSetAncher			repeateQuadAncher;
	
	private List<GameObject>	currentListItems = new List<GameObject>();
	
	public override void StartMenu () {
		base.StartMenu();
		SetUpListItems();
	}
	
	public override void EndMenu () {
		base.EndMenu ();
	}
	
	
	void SetUpListItems () {
		// Removing earlier rows first stops rows from piling up when the menu is reopened.
		ClearList();
		
		// Without a template or parent no rows are built, and the background is left as it was.
		if(listItem == null || listParent == null) return;
		
		float currentListItemHeight = 0;
		
		for(var i = 0; i < SaveLoadData.currentSaveData.Memorials.Count; i++){
			GameObject newitem = Instantiate(listItem) as GameObject;
			
			if(newitem != null){
				newitem.transform.parent = listParent;
				// Rows go at increasing local y: with the default height they sit at 0, 50, 100
				// and so on.
				newitem.transform.localPosition = new Vector3(0, currentListItemHeight, 0);
				MobileMemoriallistItem newItemScript = newitem.GetComponent<MobileMemoriallistItem>();
				
				if(newItemScript != null)
					newItemScript.SetUpItem(Translator.TranslateRank(SaveLoadData.currentSaveData.Memorials[i].Kills) + " " +  SaveLoadData.currentSaveData.Memorials[i].Name, SaveLoadData.currentSaveData.Memorials[i].DeathDate, SaveLoadData.currentSaveData.Memorials[i].Missions, SaveLoadData.currentSaveData.Memorials[i].Kills);
				
				currentListItems.Add(newitem);
				
				// The offset only grows for rows that were actually created, so skipped rows leave
				// no gap.
				currentListItemHeight += listItemHeight;
			}
		}
		
		// Sections equal total list height over one section's height, truncated. For example, 7
		// rows × 50 = 350, and 350 / 158 ≈ 2.2 gives 2. The floor below makes 2 the minimum even
		// for an empty list.
		int numberOfItemsNeeded = (int)Mathf.Abs(currentListItemHeight / repeateOriginalSizeY);
		
		if(numberOfItemsNeeded < 2)
			numberOfItemsNeeded = 2;
		
		SetUpBackgroundImage(numberOfItemsNeeded);
		
	}
	
	void SetUpBackgroundImage(int numberOfRepeatedSections){
		if(repeateScaleUsingCamera != null && repeateSectionRenderer != null && repeateQuadAncher != null){
			
			// Stretches the quad to the total repeated height and sets texture tiling to the same
			// count, so each section keeps its original look. The quad is then re-anchored.
			repeateScaleUsingCamera.originalTextureSize.y = repeateOriginalSizeY * numberOfRepeatedSections;
			repeateScaleUsingCamera.UpdateScale();
			
			Vector2 textureScale = repeateSectionRenderer.material.mainTextureScale;
			textureScale.y = numberOfRepeatedSections;
			repeateSectionRenderer.material.mainTextureScale = textureScale;
			repeateQuadAncher.UpdatePosition();
		}
	}
	
	void ClearList(){
		foreach(GameObject i in currentListItems)
			if(i != null)
				Destroy(i);
				
		currentListItems.Clear();
	}
}
