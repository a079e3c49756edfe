using System;

/// <summary>
/// Cursor states kept in CursorCont.MouseState.
/// </summary>
[Serializable]
public enum CursorType{

	DEFAULT,
	NORMAL,
	HIDEANDLOCK
}
