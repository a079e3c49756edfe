/*
 * Data types for the top-ten pilots screen: each Top10List holds the preset pilots for one stage,
 * and new CharacterInList entries start with one kill.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

[System.Serializable]
public class Top10List
{
	public List<CharacterInList> charactersInList = new List<CharacterInList> ();
}

[System.Serializable]
public class CharacterInList
{
	public string name = "";
	public bool dead = false;
	public int kills = 1;
}

[System.Serializable]
public class DarrensSuperData
{
	public int TotalKills = 0;
	public string Names;
	public bool States = false;
}

[System.Serializable]
public class SortPilots : IComparer<DarrensSuperData>
{
	/// <summary>
	/// Sorts by TotalKills descending: the pilot with more kills compares as smaller, so comes
	/// first.
	/// </summary>
	public int Compare(DarrensSuperData a, DarrensSuperData b)
	{
		if (a.TotalKills < b.TotalKills )
		{
			return 1;   // Greater
		} else if( a.TotalKills > b.TotalKills ) {
			return -1;   // Less than
		} else {
			return 0;    // Equal
		}
	}
}
