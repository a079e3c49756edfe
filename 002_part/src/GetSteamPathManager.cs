/*
 * Builds the save directory path: the user's application-data folder plus a WingsSaveData
 * subfolder, ending with a directory separator.
 */
using UnityEngine; 

[System.Serializable()]
public class GetSteamPathManager : MonoBehaviour
{
	public static string GetSavePath()
	{
		return System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + System.IO.Path.DirectorySeparatorChar + "WingsSaveData" + System.IO.Path.DirectorySeparatorChar;
	}
}
