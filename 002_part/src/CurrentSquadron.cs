/*
 * Creates a new roster through SquadronRec.CreateNewRoster when the component starts. The static
 * arrays, strings and PlayerPossition belong to the class rather than to an instance, so every
 * instance and any code that reads them see the same values.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class CurrentSquadron : MonoBehaviour
{
    public bool BuildMode;
    public static int PlayerPossition = 10;
	
    public Type UsableNames = typeof(string);
    public static string UnusedNames;
	
	public static UnityScript.Lang.Array CharacterRanks = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array CharacterNames = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array CharacterMissions = new UnityScript.Lang.Array();
    public static UnityScript.Lang.Array CharacterKills = new UnityScript.Lang.Array();
    public static string MissionCountChanges = string.Empty;
    public static string KillCountChanges = string.Empty;

    public virtual void Start()
    {
        SquadronRec.CreateNewRoster();
    }

    public virtual void Main()
    {
    }
}
