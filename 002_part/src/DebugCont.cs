/*
 * Keeps a static log buffer that gains one newline-terminated line per AddLog call and is printed
 * whole on request.
 */
using UnityEngine; 

[System.Serializable()]
public class DebugCont : MonoBehaviour
{
	public static string DebugString = string.Empty;
	public static void AddLog(string LogText)
	{
		DebugString = DebugString + LogText + "\n";
	}

	public static void PrintDebug()
	{
		print(DebugString);
	}
}
