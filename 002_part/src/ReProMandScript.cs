/*
 * Offers to restore a save backup when one exists, showing its date; otherwise it skips the prompt
 * and takes the no-revert path at once. Both choices load the main menu and clear the stored
 * MenuState.
 */
using UnityEngine;

[System.Serializable]
public class ReProMandScript : MonoBehaviour
{
	public Transform SceneObjects;
	public Transform SceneObject2;
	
	public TextMesh TextPart1;
	public TextMesh TextPart2;
	
	public void Start () 
	{
		
		if(SaveLoadData.IsThereBackup() == true)
		{
			SceneObjects.gameObject.SetActive(true);
			SceneObject2.gameObject.SetActive(true);
		
			TextPart1.text = "Continue from last save-";
			TextPart2.text = SaveLoadData.GetBackupDate() + "?";
			
		} else {
			SceneObjects.gameObject.SetActive(false);
			SceneObject2.gameObject.SetActive(false);
			DontRevert();
		}
	}
	
	public void RevertSave()
	{
		print("WASPRESSED REVERT");
		SaveLoadData.RecoverBackup();
		Application.LoadLevel("MainMenu");
		PlayerPrefs.SetString("MenuState", "");
	}
	
	public void DontRevert()
	{
		SaveLoadData.SaveCurrentData();
		// Backs up only when the mission number divides by 5, e.g. 10 or 15 but not 12.
		if(SaveLoadData.currentSaveData.MissionUpto % 5  == 0)
			SaveLoadData.CreateBackup();
		
		Application.LoadLevel("MainMenu");
		PlayerPrefs.SetString("MenuState", "");
		print(SaveLoadData.currentSaveData.MissionUpto);
	}
}
