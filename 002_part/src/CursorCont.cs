using UnityEngine;

/// <summary>
/// The cursor state the game last asked for: HIDEANDLOCK in play, NORMAL while paused, DEFAULT
/// once a level's cursor script is gone.
/// </summary>
[System.Serializable]
public class CursorCont : MonoBehaviour
{
	public static CursorType MouseState = CursorType.DEFAULT;
}
