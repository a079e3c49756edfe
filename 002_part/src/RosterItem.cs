/*
 * One roster row; RankifiedKills decides rank order, Kills is shown and breaks ties.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class RosterItem
{
	public string Name;
	public string Rank;
	public int Kills;
	public int Missions;
	public bool Player;
	public int Repromands;
	public int RankifiedKills;
}
