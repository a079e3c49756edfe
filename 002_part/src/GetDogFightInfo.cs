using UnityEngine;

[System.Serializable]
public class GetDogfightInfo : MonoBehaviour 
{
	[System.NonSerialized]
	public static string CurrentMissionStuff; //This gets the current mission info from "Missions.txt".

    public static void LoadLevelDetails(int CurrentMission)
    {
        // Each line of the Missions text resource is one mission; the index selects the line
        // directly, so mission 0 is the first line.
        var txt = Resources.Load("Missions") as TextAsset;
        // Splits on the newline character only, so a carriage return stays at the end of each
        // line.
        string[] lines = txt.text.Split("\n"[0]);
        // An index past the last line throws; nothing here clamps it.
        CurrentMissionStuff = lines[CurrentMission];
    }

    /// <summary>
    /// Reads the character at position 1 of the mission line. Digits 0 to 6 map in order, 9 also
    /// gives LastMission, and any other character or no loaded line gives DestroyAllEnemies.
    /// </summary>
    public static ObjectiveType GetMissionType() //This gets the specific mission objectives from missions.txt and returns Objectivetype.
    {
        return (CurrentMissionStuff != null
            ? (CurrentMissionStuff[1].ToString() == "0"
               ? ObjectiveType.DestroyAllEnemies
               : (CurrentMissionStuff[1].ToString() == "1"
                  ? ObjectiveType.DestroyEnemyBalloon
                  : (CurrentMissionStuff[1].ToString() == "2"
                     ? ObjectiveType.StopEnemyGettingPast
                     : (CurrentMissionStuff[1].ToString() == "3"
                        ? ObjectiveType.StopEnemyBomberGettingPast
                        : (CurrentMissionStuff[1].ToString() == "4"
                           ? ObjectiveType.DefendBomber
                           : (CurrentMissionStuff[1].ToString() == "5"
                              ? ObjectiveType.DefendBalloon
                              : (CurrentMissionStuff[1].ToString() == "6"
                                 ? ObjectiveType.LastMission
                                 : (CurrentMissionStuff[1].ToString() == "9"
                                    ? ObjectiveType.LastMission
                                    : ObjectiveType.DestroyAllEnemies
                                    )
                                 )
                              )
                           )
                        )
                     )
                  )
               )
            : ObjectiveType.DestroyAllEnemies
            );
    }
    /// <summary>
    /// Reads single characters: position 15 for allies, 13 for enemies, so each count is one digit,
    /// 0 to 9. A non-digit there makes int.Parse throw.
    /// </summary>
    public static int GetAntiAirNumbers(bool Ally) //This gets the specific mission anti-air info from missions.txt and returns an int. True for ally false for enemy.
    {
        if (Ally == true)
        {
            print(CurrentMissionStuff[15] + "- Ally Anti-air");
            return int.Parse(CurrentMissionStuff[15].ToString());
        }
        else
        {
            print(CurrentMissionStuff[13] + "- Enemy Anti-air");
            return int.Parse(CurrentMissionStuff[13].ToString());
        }

    }
    /// <summary>
    /// Same single-digit rule as the anti-air counts, at position 16 for allies and 14 for enemies.
    /// </summary>
    public static int GetBalloons(bool Ally) //This gets the specific mission barrage balloon info from missions.txt and returns an int. True for ally false for enemy.
    {
        if (Ally == true)
        {
            print(CurrentMissionStuff[16] + "- Ally Balloons");
            return int.Parse(CurrentMissionStuff[16].ToString());
        }
        else
        {
            print(CurrentMissionStuff[14] + "- Enemy Balloons");
            return int.Parse(CurrentMissionStuff[14].ToString());
        }
    }
}
