using UnityEngine;

/// <summary>
/// Book page state shared by the briefing and diary screens; set when a page turn starts.
/// </summary>
[System.Serializable]
public class BookEdit : MonoBehaviour
{
	public static bool TurningPage = false;
}
