/*
 * Holds the static casualty and replacement state between a mission's end and its report.
 * GenerateRandom reads the squadron's random progress string, records more lost pilots, credits
 * kills and missions, then WorkOutAdded fills Gained with new pilot names. GetCasualtiesList and
 * GetNewList turn that state into report text. AcceptAndSet writes the deaths into the save data
 * and then calls WipeSlate, so the report methods must run before it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]

public class CasualtiesStatics : MonoBehaviour
{
    // Keep these here om a static
    public static int[] LostPilotIDs;

    /// <summary>
    /// Names of pilots added by WorkOutAdded. WipeSlate leaves this alone; only GenerateRandom and
    /// WorkOutAdded replace it.
    /// </summary>
    public static string[] Gained;

    public static int GainedNbr;

    public static bool PlayerDied;

    public static void WipeSlate()
    {
        LostPilotIDs = null;
        GainedNbr = 0;
        PlayerDied = false;
    }

    public static void PlayerAlsoDied()
    {
        PlayerDied = true;
    }

    /// <summary>
    /// Copies the current IDs into an array one slot longer and puts the new ID last, e.g. [3,5]
    /// plus 7 gives [3,5,7]. The same ID can be added twice.
    /// </summary>
    public static void SetLostPilot(int PilotID)
    {
        int[] NewArray = null;

        print(LostPilotIDs);
        if (LostPilotIDs != null)
        {
            NewArray = new int[LostPilotIDs.Length + 1];
        }
        else
            NewArray = new int[1];

        for (int i = 0; i < NewArray.Length; i++)
        {
            if (i < NewArray.Length - 1)
                NewArray[i] = LostPilotIDs[i];
            else
                NewArray[i] = PilotID;
        }
        LostPilotIDs = NewArray;
    }

    /// <summary>
    /// Returns two parallel columns: element 0 holds names and element 1 holds the matching status,
    /// one line per pilot. Both are empty strings when nothing was lost.
    /// </summary>
    public static string[] GetCasualtiesList()
    {
        bool Killed = true;
        string CurrentDate = Translator.GetText("Dat" + (SaveLoadData.currentSaveData.MissionUpto));
        string[] StringOfMissions = null;

        if (Diary.PilotsInMission != null)
        {
            if (Diary.PilotsInMission != string.Empty)
            {
                // Pilots in the mission are stored as '|'-separated IDs. Each piece must parse as
                // an int, or int.Parse below throws.
                StringOfMissions = Diary.PilotsInMission.Split("|"[0]);
            }
        }

        string[] ReportStrings = new string[2];
        ReportStrings[0] = string.Empty;
        ReportStrings[1] = string.Empty;


        if (LostPilotIDs != null)
        {
            for (int i = 0; i < LostPilotIDs.Length; i++)
            {
                bool PartOfMission = false;
                if (Diary.PilotsInMission != null)
                {
                    if (Diary.PilotsInMission != string.Empty)
                    {
                        for (int j = 0; j < StringOfMissions.Length; j++)
                        {
                            if (int.Parse(StringOfMissions[j]) == LostPilotIDs[i])
                                PartOfMission = true;
                        }
                    }
                }

                // A lost pilot who flew this mission is always reported killed with a random date.
                // Others are wounded when Random.Range(0, 10) gives 8 or 9, about 2 in 10, and
                // otherwise killed.
                if (PartOfMission == Killed)
                {
                    string Date = Translator.GetRandomDate();
                    ReportStrings[0] = (ReportStrings[0] + SquadronRec.GetSpecificName(LostPilotIDs[i]) + "\n");
                    ReportStrings[1] = (ReportStrings[1] + Translator.GetText("#Killed") + " " + Date + "\n");
                }
                else
                {
                    //Generate Wounded First
                    if (UnityEngine.Random.Range(0, 10) > 7)
                    {
                        ReportStrings[0] = (ReportStrings[0] + SquadronRec.GetSpecificName(LostPilotIDs[i]) + "\n");
                        ReportStrings[1] = (ReportStrings[1] + Translator.GetText("#Wounded") + "\n");
                    }
                    else
                    {
                        string Date = Translator.GetRandomDate();
                        ReportStrings[0] = (ReportStrings[0] + SquadronRec.GetSpecificName(LostPilotIDs[i]) + "\n");
                        ReportStrings[1] = (ReportStrings[1] + Translator.GetText("#Killed") + " " + Date + "\n");
                    }
                }
            }
        }

        // The player's line comes last and has no trailing newline. Its date comes from the
        // current mission number, not a random one.
        if (PlayerDied == Killed)
        {
            ReportStrings[0] = (ReportStrings[0] + CharRec.RequestSpecificName(GlobalVars.PlayerSellected) + string.Empty);
            ReportStrings[1] = (ReportStrings[1] + Translator.GetText("#Killed") + " " + Translator.GetDate(SaveLoadData.currentSaveData.MissionUpto));
        }
        return ReportStrings;
    }

    public static string GetNewList()
    {
        string Possible = string.Empty;
        if (Gained != null)
        {
            for (int i = 0; i < Gained.Length; i++)
            {

                Possible = (Possible + Gained[i] + "\n");
            }
        }
        return Possible;
    }

    /// <summary>
    /// Each '|'-separated entry from AddRandomProgress is comma-separated. "D,id" adds id to
    /// LostPilotIDs, and "S,id,n" credits n confirmed kills and one completed mission to id.
    /// WorkOutAdded then sees the updated loss count.
    /// </summary>
    public static void GenerateRandom()
    {
        Gained = null;

        string[] New2 = SquadronRec.AddRandomProgress(LostPilotIDs).Split("|"[0]);

        if (New2 != null)
        {
            for (var i = 0; i < New2.Length; i++)
            {
                string[] New3 = New2[i].ToString().Split(","[0]);
                print(New3[0]);
                if (New3[0] == "D")
                {
                    print("+1Lost");
                    SetLostPilot(int.Parse(New3[1]));
                }

                if (New3[0] == "S")
                {
                    for (var k = 0; k < int.Parse(New3[2]); k++)
                    {
                        SquadronRec.AddConfirmedKill(int.Parse(New3[1]));
                    }
                    SquadronRec.AddCompletedMission(int.Parse(New3[1]));
                }
            }
        }
        WorkOutAdded();
    }

    /// <summary>
    /// Kills the player's character if PlayerDied is set, then passes the roster names of every
    /// lost ID to SetSquadronState. It resets LostPilotIDs and PlayerDied last, so the report must
    /// already have been built.
    /// </summary>
    public static void AcceptAndSet()
    {
        bool Killed = true;
        // SET THE DEATH AND STAT STUFF
        if (PlayerDied == Killed)
            CharRec.KilledPilot(GlobalVars.PlayerSellected);

        List<string> ListOfDeadGuys = new System.Collections.Generic.List<string>();

        if (LostPilotIDs != null)
        {
            for (int i = 0; i < LostPilotIDs.Length; i++)
            {
                ListOfDeadGuys.Add(SaveLoadData.currentSaveData.RosterMembers[LostPilotIDs[i]].name);
            }

            SquadronRec.SetSquadronState(ListOfDeadGuys);
        }
        WipeSlate();
    }

    /// <summary>
    /// Works out how many new pilots to add from the roster size minus this mission's losses.
    /// Random.Range with ints excludes the max: up to 6 remaining adds 2 or 3, 7-8 adds 0 or 1, and
    /// 9 or more adds none. For example, a roster of 10 with 3 lost leaves 7, so 0 or 1 pilot is
    /// added.
    /// </summary>
    public static void WorkOutAdded()
    {
        int RosterCount = SquadronRec.HowManyRoster();
        if (LostPilotIDs != null)
            RosterCount -= LostPilotIDs.Length;
        int ToAddMax = 0;
        UnityScript.Lang.Array NewNames = new UnityScript.Lang.Array();

        if (RosterCount <= 4)
            ToAddMax = UnityEngine.Random.Range(2, 4);
        else if (RosterCount <= 6)
            ToAddMax = UnityEngine.Random.Range(2, 4);
        else if (RosterCount <= 8)
            ToAddMax = UnityEngine.Random.Range(0, 2);
        else if (RosterCount <= 9)
            ToAddMax = UnityEngine.Random.Range(0, 1);
        print("Adding:  " + ToAddMax + " -Was- " + RosterCount);

        if (ToAddMax != 0)
        {
            for (int i = 0; i < ToAddMax; i++)
            {
                NewNames.push(SquadronRec.AddNewPilot());
                print(NewNames[i]);
            }
        }

        // Gained is rebuilt even when nothing was added, giving an empty array rather than null.
        Gained = new string[NewNames.length];
        for (int i = 0; i < NewNames.length; i++)
            Gained[i] = NewNames[i].ToString();
    }
    public virtual void Main()
    {
    }
}
