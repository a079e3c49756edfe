using UnityEngine;

public partial class PrintText : MonoBehaviour
{
    /// <summary>
    /// Shows the mission at CurrentMission read-only, with buttons to step through the missions,
    /// open the shown one in EditMode and publish the file.
    /// </summary>
    public virtual void BrowserMode()
    {
        GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.15f, Screen.width * 0.05f, Screen.height * 0.05f), CurrentMission.ToString());
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.05f), Dates[CurrentMission]);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), Diarys[CurrentMission]);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.8f, Screen.height * 0.2f), Intros[CurrentMission]);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.55f, Screen.width * 0.8f, Screen.height * 0.1f), MissionStuff[CurrentMission]);
        // The last entry of each array is the empty one after the trailing "|", so the last
        // mission is at Length - 2.
        if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.75f, Screen.width * 0.1f, Screen.height * 0.1f), "<") && CurrentMission > 0)
            CurrentMission--;
        if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.75f, Screen.width * 0.1f, Screen.height * 0.1f), ">") && CurrentMission < Dates.Length - 2)
            CurrentMission++;
        if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "Edit"))
        {
            StoredDate = Dates[CurrentMission];
            StoredDiary = Diarys[CurrentMission];
            StoredIntro = Intros[CurrentMission];
            StoredMissionDtls = MissionStuff[CurrentMission];
            TempMissionType = 0;
            EditingMode = true;
        }
        if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "Publish"))
            Publish();
    }
}
