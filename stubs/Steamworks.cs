// Stand-in for the Steamworks component (the Steam API wrapper script the game attaches beside
// AchievementManager and SteamOverlayPauseController; Steam itself is not here). It keeps each
// achievement's state by name; the overlay is never open unless the host sets overlayActive.
using System.Collections.Generic;

public class Steamworks : UnityEngine.MonoBehaviour
{
	/// <summary>True while the Steam overlay is showing; only the host sets it.</summary>
	public bool overlayActive;

	readonly HashSet<string> unlocked = new HashSet<string>();

	/// <summary>Marks the achievement unlocked; true when the request succeeded.</summary>
	public bool UnlockAchivement(string name) { unlocked.Add(name); return true; }

	/// <summary>Marks the achievement locked again; true when the request succeeded.</summary>
	public bool ClearAchivement(string name) { unlocked.Remove(name); return true; }

	/// <summary>True when the achievement is unlocked.</summary>
	public bool GetAchivementState(string name) { return unlocked.Contains(name); }
}
