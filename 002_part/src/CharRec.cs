/*
 * Static access to the characters list in SaveLoadData.currentSaveData, where a character's ID is
 * its list index. It creates pilots, adds kills, skills, missions, reprimands and medal progress,
 * and derives ranks from thresholds. When a pilot dies it moves them into the dead and memorial
 * records. Only CreateNewPilot and SaveToPreffs call SaveCurrentData, so the other changes stay in
 * memory until one of them runs. RemovePilot uses RemoveAt, so after a removal every later ID
 * shifts down by one.
 */
using UnityEngine;

[System.Serializable]
public class CharRec : MonoBehaviour
{
    public static void UpdateStatics()
    {
    }

    /// <summary>
    /// Writes through SaveLoadData, not PlayerPrefs.
    /// </summary>
    public static void SaveToPreffs()
    {
        SaveLoadData.SaveCurrentData();
    }

    /// <summary>
    /// The four skill values are stored in order as skills 0-3, and the new pilot's ID becomes the
    /// list's last index. All four kill counters and five medal slots start at zero, and the save
    /// is written straight away.
    /// </summary>
    public static void CreateNewPilot(string PilotName, int PilotStat1, int PilotStat2, int PilotStat3, int PilotStat4)
    {
        Character NewCharacter = new Character();
        NewCharacter.name = PilotName;
        NewCharacter.skills = new int[] { PilotStat1, PilotStat2, PilotStat3, PilotStat4 };
        NewCharacter.kills = new int[4];
        NewCharacter.rankOffset = 0;
        NewCharacter.ditches = 0;
        NewCharacter.repromands = 0;
        NewCharacter.dogfightMissions = 0;
        NewCharacter.strafingMissions = 0;
        NewCharacter.bombingMissions = 0;
        NewCharacter.medalStatus = new int[5];
        SaveLoadData.currentSaveData.characters.Add(NewCharacter);
        print("ADD NEW");
        SaveLoadData.SaveCurrentData();
    }

    /// <summary>
    /// Advances only the first medal slot not yet marked 999, and only once total kills reach 34.
    /// When the slot reaches 10 it becomes 999 and the method returns the slot number plus one
    /// (1-5); otherwise it returns 0. For example, slots [999,9,0,0,0] with 40 kills make slot 1
    /// become 999 and return 2. With fewer than 34 kills, or all slots at 999, nothing changes and
    /// 0 is returned.
    /// </summary>
    public static int AddMedalPoint(int PlayerID)
    {
        int MedalWon = 0;
        // FOR THE FIRST EMPTY MEDAL
        for (int i = 0; i < SaveLoadData.currentSaveData.characters[PlayerID].medalStatus.Length; i++)
        {
            if (RequestKIllCount(PlayerID) >= 34)
                if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[i] != 999)
                {
                    // IF IT WILL BE AT 10 OR GREATER, THEN GIVE MEDAL AND SET IT TO 999
                    if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[i] + 1 >= 10)
                    {
                        print("GOTMEDAL");
                        SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[i] = 999;
                        MedalWon = i + 1;
                    }
                    else
                    {
                        print("GOTMEDALNOT");
                        SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[i] = SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[i] + 1;
                        MedalWon = 0;
                    }
                    // Setting i to Length ends the loop, so at most one slot changes per call.
                    i = SaveLoadData.currentSaveData.characters[PlayerID].medalStatus.Length;
                }
        }
        return MedalWon;
    }

    /// <summary>
    /// ExpTarget picks skills 0-3. There is no clamping, and a negative Factor lowers the skill.
    /// </summary>
    public static void AddSkillPoint(int PlayerID, int ExpTarget, int Factor)
    {
        SaveLoadData.currentSaveData.characters[PlayerID].skills[ExpTarget] = SaveLoadData.currentSaveData.characters[PlayerID].skills[ExpTarget] + Factor;
    }

    public static void RemoveSkillPoint(int PlayerID, int ExpTarget, int Factor)
    {
        print("Removing SKill-" + ExpTarget);
        SaveLoadData.currentSaveData.characters[PlayerID].skills[ExpTarget] = SaveLoadData.currentSaveData.characters[PlayerID].skills[ExpTarget] - Factor;
    }
    public static void PassedTutorial(int PlayerID)
    {
    }

    // ADDTONUMERS SECTION //
    public static void AddKillsSpecific(int PlayerID, int KillType01, int KillType02, int KillType03, int KillType04)
    {
        // The four arguments add to kill counters 0-3 in order. RequestKIllCount sums these for
        // ranks and medals.
        SaveLoadData.currentSaveData.characters[PlayerID].kills[0] = SaveLoadData.currentSaveData.characters[PlayerID].kills[0] + KillType01;
        SaveLoadData.currentSaveData.characters[PlayerID].kills[1] = SaveLoadData.currentSaveData.characters[PlayerID].kills[1] + KillType02;
        SaveLoadData.currentSaveData.characters[PlayerID].kills[2] = SaveLoadData.currentSaveData.characters[PlayerID].kills[2] + KillType03;
        SaveLoadData.currentSaveData.characters[PlayerID].kills[3] = SaveLoadData.currentSaveData.characters[PlayerID].kills[3] + KillType04;
    }

    public static void AddDitchDown(int PlayerID)
    {
        SaveLoadData.currentSaveData.characters[PlayerID].ditches = SaveLoadData.currentSaveData.characters[PlayerID].ditches + 1;
    }

    /// <summary>
    /// Type 0 counts a dogfight, 1 strafing and 2 bombing. Any other value changes nothing.
    /// </summary>
    public static void AddMissionComplete(int PlayerID, int MissionType)
    {
        if (MissionType == 0)
        {
            SaveLoadData.currentSaveData.characters[PlayerID].dogfightMissions = SaveLoadData.currentSaveData.characters[PlayerID].dogfightMissions + 1;
        }
        else if (MissionType == 1)
        {
            SaveLoadData.currentSaveData.characters[PlayerID].strafingMissions = SaveLoadData.currentSaveData.characters[PlayerID].strafingMissions + 1;
        }
        else if (MissionType == 2)
        {
            SaveLoadData.currentSaveData.characters[PlayerID].bombingMissions = SaveLoadData.currentSaveData.characters[PlayerID].bombingMissions + 1;
        }
    }
    public static void ClearRepromands(int PlayerID)
    {
    }
    public static void AddRepromand(int PlayerID)
    {
        SaveLoadData.currentSaveData.characters[PlayerID].repromands = SaveLoadData.currentSaveData.characters[PlayerID].repromands + 1;
    }

    /// <summary>
    /// Despite its name the argument is a list index, passed to RemovePilot.
    /// </summary>
    public static void KilledPilot(int PilotName)
    {
        RemovePilot(PilotName);
    }


    // RequestSPECIFIC-NUMBERS SECTION //

    public static int GetRepromandsFormated(int PlayerID)
    {
        return (SaveLoadData.currentSaveData.characters[PlayerID].repromands);
    }
    /// <summary>
    /// Returns 999 instead of 0 when the list is empty, so callers such as SubMenu.Update test for
    /// 999 to mean no characters.
    /// </summary>
    public static int HowManyCharacters()
    {
        if (SaveLoadData.currentSaveData.characters.Count > 0)
        {
            return (SaveLoadData.currentSaveData.characters.Count);
        }
        else
            return 999;
    }
    public static string RequestSpecificName(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].name);
    }
    public static int RequestKIllCount(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].kills[0] + SaveLoadData.currentSaveData.characters[IDAskedFor].kills[1] + SaveLoadData.currentSaveData.characters[IDAskedFor].kills[2] + SaveLoadData.currentSaveData.characters[IDAskedFor].kills[3]);
    }

    public static int RequestSpecificKills(int IDAskedFor, int TypeAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].kills[TypeAskedFor]);
    }


    /// <summary>
    /// The rank from GetPlayerRank is scaled by 1.25 and truncated, e.g. rank 8 gives 10, rank 3
    /// gives 3 and rank 1 gives 1.
    /// </summary>
    public static int RequestSpecificSkills(int IDAskedFor, int TypeAskedFor)
    {
        float Output = 0;
        return (int)(GetPlayerRank(IDAskedFor, TypeAskedFor) * 1.25f);
    }

    /// <summary>
    /// Maps one skill value to a rank from 1 to 8 using fixed steps. Skill 0 steps every 60, skills
    /// 1 and 3 every 45, and skill 2 every 65. For example, skill 0 at 250 passes 240 and gives
    /// rank 5. Values below the first step, and any type outside 0-3, give rank 1.
    /// </summary>
    public static int GetPlayerRank(int IDAskedFor, int TypeAskedFor)
    {
        int Rank = 1;
        if (TypeAskedFor == 0)
            if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 420)
                Rank = 8;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 360)
                Rank = 7;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 300)
                Rank = 6;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 240)
                Rank = 5;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 180)
                Rank = 4;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 120)
                Rank = 3;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 60)
                Rank = 2;

        if (TypeAskedFor == 1)
            if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 315)
                Rank = 8;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 270)
                Rank = 7;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 225)
                Rank = 6;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 180)
                Rank = 5;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 135)
                Rank = 4;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 90)
                Rank = 3;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 45)
                Rank = 2;

        if (TypeAskedFor == 2)
            if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 455)
                Rank = 8;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 390)
                Rank = 7;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 325)
                Rank = 6;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 260)
                Rank = 5;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 195)
                Rank = 4;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 130)
                Rank = 3;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 65)
                Rank = 2;

        if (TypeAskedFor == 3)
            if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 315)
                Rank = 8;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 270)
                Rank = 7;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 225)
                Rank = 6;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 180)
                Rank = 5;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 135)
                Rank = 4;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 90)
                Rank = 3;
            else if (SaveLoadData.currentSaveData.characters[IDAskedFor].skills[TypeAskedFor] >= 45)
                Rank = 2;
        return Rank;
    }
    public static int TotalMissionsDone(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].dogfightMissions + SaveLoadData.currentSaveData.characters[IDAskedFor].strafingMissions + SaveLoadData.currentSaveData.characters[IDAskedFor].bombingMissions);
    }

    public static int RequestDitchDowns(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].ditches);
    }

    public static int RequestRepromands(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].repromands);
    }

    public static int RequestMissDog(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].dogfightMissions);
    }
    public static int RequestMissStr(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].strafingMissions);
    }
    public static int RequestMissBom(int IDAskedFor)
    {
        return (SaveLoadData.currentSaveData.characters[IDAskedFor].bombingMissions);
    }

    /// <summary>
    /// This string overload ranks by total kills plus rankOffset and lets Translator turn that
    /// number into rank text.
    /// </summary>
    public static string GetPlayerRank(int IDAskedFor)
    {
        //Now Take this Inormaiton and lookupChart;
        return Translator.TranslateRank(RequestKIllCount(IDAskedFor) + SaveLoadData.currentSaveData.characters[IDAskedFor].rankOffset);
    }

    /// <summary>
    /// Total kills map to ranks 0-5 at 5, 13, 28, 34 and 67, e.g. 30 kills gives 3. The 34 step
    /// matches the kill count AddMedalPoint needs before medals can progress.
    /// </summary>
    public static int GetPlayerRankInt(int IDAskedFor)
    {
        if (RequestKIllCount(IDAskedFor) >= 5)
            if (RequestKIllCount(IDAskedFor) >= 13)
                if (RequestKIllCount(IDAskedFor) >= 28)
                    if (RequestKIllCount(IDAskedFor) >= 34)
                        if (RequestKIllCount(IDAskedFor) >= 67)
                            return 5;
                        else
                            return 4;

                    else
                        return 3;
                else
                    return 2;
            else
                return 1;
        else
            return 0;
    }

    public static void AddKillsToPlayer(int IDAskedFor)
    {

    }

    public static void RemoveAllPlayerChars()
    {
    }

    /// <summary>
    /// The character's name, kills, missions and the diary's mission date are copied into the
    /// dead-roster and memorial lists before RemoveAt. Reading them afterwards would read the next
    /// character. Later IDs, including a stored GlobalVars.PlayerSellected, then point one position
    /// lower.
    /// </summary>
    public static void RemovePilot(int IDAskedFor)
    {
        DeadRosterMembersAndPlayer Dead = new DeadRosterMembersAndPlayer();
        Dead.name = SaveLoadData.currentSaveData.characters[IDAskedFor].name;
        Dead.kills = RequestKIllCount(IDAskedFor);
        SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers.Add(Dead);

        MemorialWall Mem = new MemorialWall();
        Mem.Name = SaveLoadData.currentSaveData.characters[IDAskedFor].name;
        Mem.Kills = RequestKIllCount(IDAskedFor);
        Mem.Missions = TotalMissionsDone(IDAskedFor);
        Mem.DeathDate = Diary.GetMissionDate();
        SaveLoadData.currentSaveData.Memorials.Add(Mem);
        SaveLoadData.currentSaveData.characters.RemoveAt(IDAskedFor);
    }

    /// <summary>
    /// Checks slots from highest to lowest and returns the highest slot marked 999 plus one.
    /// AddMedalPoint fills slots in order, so this equals the number of medals won.
    /// </summary>
    public static int GetMedalTotal(int PlayerID)
    {
         if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[4] == 999)
            return 5;
        else if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[3] == 999)
            return 4;
        else if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[2] == 999)
            return 3;
        else if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[1] == 999)
            return 2;
        else if (SaveLoadData.currentSaveData.characters[PlayerID].medalStatus[0] == 999)
            return 1;
        else
            return 0;
    }

    /// <summary>
    /// Only prints a marker line; it reads or writes no save data.
    /// </summary>
    public static void PlayerSaveData()
    {
        print("-=Start PrintSaveData=-");
    }
    public virtual void Main()
    {

    }
}
