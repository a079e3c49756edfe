/*
 * Stores and reads named strings in PlayerPrefs and logs every value saved. LoadItem returns an
 * empty string for names never saved.
 */
using UnityEngine; 

[System.Serializable()]
public class SaveManager : MonoBehaviour
{
	static public void SaveItem(string SaveName, string SaveText)
	{
		Debug.Log("Saving-|" + SaveText + "|-At-|" + SaveName);
		PlayerPrefs.SetString(SaveName, SaveText);
	}

	static public string LoadItem(string LoadName)
	{
		return PlayerPrefs.GetString(LoadName);
	}
}
