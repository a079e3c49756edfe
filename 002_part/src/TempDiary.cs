using UnityEngine;

[System.Serializable]
public class TempDiary : MonoBehaviour
{
	void Start ()
	{
		// Loads the diary entry for the current mission number.
		Diary.LoadMissionEntry(SaveLoadData.currentSaveData.MissionUpto);
	}
	
	void Update ()
	{
		
	}
	
	public void OnGUI()
	{
	}
}
