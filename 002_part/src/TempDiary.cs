using UnityEngine;

[System.Serializable]
public class TempDiary : MonoBehaviour
{
	public TextMesh DiaryText;

	void Start ()
	{
		// Loads the diary entry for the current mission number and puts its date and entry on the
		// page.
		Diary.LoadMissionEntry(SaveLoadData.currentSaveData.MissionUpto);
		DiaryText.text = Diary.FormatedDiaryText();
	}
	
	void Update ()
	{
		
	}
	
	public void OnGUI()
	{
	}
}
