/*
 * Loads mission text from a fixed file on disk into four parallel arrays, lets the user edit one
 * mission through immediate-mode GUI, and writes the arrays back in the same format. The file
 * holds records separated by '@', and each record has four '|'-separated fields: date, diary,
 * intro and mission details. Start runs Decrypt to fill Dates, Diarys, Intros and MissionStuff.
 * EditMode and DogFightEdit keep per-frame buffer fields and copy them into the arrays at
 * CurrentMission on Accept. Publish or CompileText then calls BuildDoc, which rebuilds the text
 * and overwrites the file, indexing the other three arrays with every index below Dates.Length -
 * 1.
 */
using UnityEngine;
using System;
using System.IO;

[Serializable]
public partial class PrintText : MonoBehaviour
{
    public bool CompileMode = true;
    public TextAsset RawDate;
    public TextAsset RawDiary;
    public TextAsset RawIntro;
    public TextAsset RawMissionType;
    public TextAsset RawEnemy;
    public TextAsset RawFriends;
    public TextAsset RawEnviroment;
    public TextAsset RawExtraEffect;
    /// <summary>
    /// Parallel per-mission arrays indexed together by CurrentMission; after Decrypt each ends with
    /// one empty element.
    /// </summary>
    public string[] Dates;
    public string[] Diarys;
    public string[] Briefs;
    public string[] Intros;
    public string[] MissionStuff; // mission mode and planes used
    public TextAsset GameTextCombined;
    public GUISkin customSkin;
    /// <summary>
    /// Index written to by Accept; it must lie inside every array or the assignment throws.
    /// </summary>
    public int CurrentMission;
    /// <summary>
    /// Chooses between EditMode and BrowserMode each OnGUI call.
    /// </summary>
    public bool EditingMode;
    /// <summary>
    /// Buffers bound to the text fields; they reach the arrays only when Accept is pressed with
    /// mission type 1.
    /// </summary>
    public string StoredDate = string.Empty;
    public string StoredDiary = string.Empty;
    public string StoredIntro = string.Empty;
    public string StoredMissionDtls = string.Empty;
    /// <summary>
    /// 0 means no type chosen yet, so EditMode offers all three buttons.
    /// </summary>
    public int TempMissionType; //dogfight =1 strafe = 2 bomb = 3
    public string DogfightMode = "0"; //0 - KA other numbers for different - in game labels 1 Essel etc
    /// <summary>
    /// Each slot is typed as text and concatenated, without separators, into StoredMissionDtls.
    /// </summary>
    public string Ally1 = "0";
    public string Ally2 = "0";
    public string Ally3 = "0";
    public string Ally4 = "0";
    public string Ally5 = "0";
    public string Ally6 = "0";
    public string Ally7 = "0";
    public string Ally8 = "0";
    public string Enn1 = "0";
    public string Enn2 = "0";
    public string Enn3 = "0";
    public string Enn4 = "0";
    public string Enn5 = "0";
    public string Enn6 = "0";
    public string Enn7 = "0";
    public string Enn8 = "0";
    public string AntiAir = "0"; //5 is 60 sec 6 is 30Sec other numbers can be provided
    public string Enviroment = "0"; // 0 def, 1 spring, 2 autumn, 3 snow, 4 europe sky, 5 europe clear, 6 mediterranean, 17 midsummer

    public virtual void Start()
    {
        // File reading happens synchronously here, so a missing file or a short record throws
        // during Start.
        Decrypt();
    }

    /*Menu Functions for Editing*/
    public virtual void Publish()
    {
        // Writes the in-memory arrays, including accepted edits, without rereading the TextAssets.
        BuildDoc();
    }

    public virtual void Decrypt()
    {
        string Filepath = "C:\\Wings\\GameText.txt";
        // ReadAllText throws if the file does not exist; nothing here catches it.
        string Dcrpt = System.IO.File.ReadAllText(Filepath);
        string[] Raw = null;
        Raw = Dcrpt.Split((new[] { "@"[0] }));
        int i = 0;
        string WriteDates = string.Empty;
        string WriteDiary = string.Empty;
        string WriteIntro = string.Empty;
        string WriteMission = string.Empty;
        // Field n of each record is appended to accumulator n with a trailing '|'. For
        // "A|B|C|D@E|F|G|H", WriteDates becomes "A|E|". A record with fewer than four fields,
        // including the empty one left by a trailing '@', throws IndexOutOfRangeException; extra
        // fields are dropped.
        for (i = 0; i < Raw.Length; i++)
        {
            string[] RawSeperated = null;
            RawSeperated = Raw[i].Split((new[] { "|"[0] }));
            WriteDates = WriteDates + (RawSeperated[0] + "|");
            WriteDiary = WriteDiary + (RawSeperated[1] + "|");
            WriteIntro = WriteIntro + (RawSeperated[2] + "|");
            WriteMission = WriteMission + (RawSeperated[3] + "|");
        }

        // Splitting "A|E|" gives ["A","E",""], and BuildDoc skips that final empty element.
        Dates = WriteDates.Split((new[] { "|"[0] }));
        Diarys = WriteDiary.Split((new[] { "|"[0] }));
        Intros = WriteIntro.Split((new[] { "|"[0] }));
        MissionStuff = WriteMission.Split((new[] { "|"[0] }));
    }

    public virtual void Update()
    {
    }

    /*Compiles the text back into the Game Files*/
    public virtual void CompileText()
    {
        // Only three arrays come from the assets; MissionStuff keeps what Decrypt loaded, so asset
        // entries must follow the same mission order. Text without a trailing '|' loses its last
        // entry in BuildDoc.
        Dates = RawDate.text.Split((new[] { "|"[0] }));
        Diarys = RawDiary.text.Split((new[] { "|"[0] }));
        Intros = RawIntro.text.Split((new[] { "|"[0] }));
        BuildDoc();
    }

    public virtual void BuildDoc()
    {
        string OutputText = string.Empty;
        int i = 0;
        for (i = 0; i < Dates.Length; i++)
        {
            // The last index is skipped because it holds the empty element left by Decrypt's
            // split.
            if (i < Dates.Length - 1)
            {
                OutputText = (OutputText
                            + (Dates[i] + "|"
                            + (Diarys[i] + ("|"
                            + (Intros[i] + ("|" + MissionStuff[i]))))));
                // '@' separates records but is not written after index Length - 2, the last one
                // kept. With Dates of length 3 the output is "A|B|C|D@E|F|G|H", the same text
                // Decrypt read.
                if (i != Dates.Length - 2)
                {
                    OutputText = OutputText + "@";
                }
            }
        }

        print(OutputText);
        // Overwrites the file Decrypt reads; if Dates has one element or none, the file becomes
        // empty.
        System.IO.File.WriteAllText("C:\\Wings\\GameText.txt", OutputText);
    }

    /*GUI Functions after this point*/
    public virtual void OnGUI()
    {
        bool Accept = true;
        GUI.skin = customSkin;
        // Accept is always true, so this only tests EditingMode.
        if (EditingMode == Accept)
            EditMode();
        else
            BrowserMode();
    }

    public virtual void EditMode()
    {
        // Shows which mission index the edits will be written to.
        GUI.Box(new Rect(Screen.width * 0.01f, Screen.height * 0.15f, Screen.width * 0.05f, Screen.height * 0.05f), CurrentMission.ToString());
        /*Controls to store and edit single word values*/
        StoredDate = GUI.TextField(new Rect(Screen.width * 0.1f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.05f), StoredDate);
        StoredDiary = GUI.TextField(new Rect(Screen.width * 0.1f, Screen.height * 0.1f, Screen.width * 0.8f, Screen.height * 0.2f), StoredDiary);
        StoredIntro = GUI.TextField(new Rect(Screen.width * 0.1f, Screen.height * 0.35f, Screen.width * 0.8f, Screen.height * 0.2f), StoredIntro);
        // The button row depends on TempMissionType: 0 offers all three types, 1 hands the row to
        // DogFightEdit, and 2 or 3 draw the chosen type as a starred box beside buttons for the
        // others.
        if (TempMissionType == 0)
        {
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Dogfight"))
                TempMissionType = 1;
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Strafing"))
                TempMissionType = 2;
            if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Bombing"))
                TempMissionType = 3;
        }
        else if (TempMissionType == 1)
            DogFightEdit();
        else if (TempMissionType == 2)
        {
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Dogfight"))
                TempMissionType = 1;
            GUI.Box(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "*Strafing");
            if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Bombing"))
                TempMissionType = 3;
        }
        else if (TempMissionType == 3)
        {
            if (GUI.Button(new Rect(Screen.width * 0.1f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Dogfight"))
                TempMissionType = 1;
            if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Strafing"))
                TempMissionType = 2;
            GUI.Box(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "*Bombing");
        }

        /*GUI and Save after these point*/
        if (GUI.Button(new Rect(Screen.width * 0 * Screen.width * 0, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "Cancel"))
            EditingMode = false;
        // Cancel above only clears EditingMode, and the buffers keep their text. Accept also
        // closes the editor, but copies the buffers only for type 1. The arrays change in memory
        // and reach the file only when BuildDoc runs.
        if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.9f, Screen.width * 0.2f, Screen.height * 0.1f), "Accept Changes"))
        {
            EditingMode = false;
            if (TempMissionType == 1)
            {
                Dates[CurrentMission] = StoredDate;
                Diarys[CurrentMission] = StoredDiary;
                Intros[CurrentMission] = StoredIntro;
                MissionStuff[CurrentMission] = StoredMissionDtls;
            }
        }
    }

    /// <summary>
    /// Runs every frame while type 1 is selected. Each TextField returns the edited string, and
    /// storing it back in the field makes the value persist between frames.
    /// </summary>
    public virtual void DogFightEdit()
    {
        /*Buttons*/
        GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "*Dogfight");
        if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Strafing"))
            TempMissionType = 2;
        if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.55f, Screen.width * 0.2f, Screen.height * 0.1f), "Bombing"))
            TempMissionType = 3;
        /*Modes*/
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.1f), "Mode(0KA,1Essc)");
        DogfightMode = GUI.TextField(new Rect(Screen.width * 0.3f, Screen.height * 0.65f, Screen.width * 0.05f, Screen.height * 0.05f), DogfightMode);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), "Ally Planes:");
        // Allies are drawn before enemies here, but in StoredMissionDtls they come after the
        // enemies.
        Ally1 = GUI.TextField(new Rect(Screen.width * 0.3f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally1);
        Ally2 = GUI.TextField(new Rect(Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally2);
        Ally3 = GUI.TextField(new Rect(Screen.width * 0.4f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally3);
        Ally4 = GUI.TextField(new Rect(Screen.width * 0.45f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally4);
        Ally5 = GUI.TextField(new Rect(Screen.width * 0.5f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally5);
        Ally6 = GUI.TextField(new Rect(Screen.width * 0.55f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally6);
        Ally7 = GUI.TextField(new Rect(Screen.width * 0.6f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally7);
        Ally8 = GUI.TextField(new Rect(Screen.width * 0.65f, Screen.height * 0.7f, Screen.width * 0.05f, Screen.height * 0.05f), Ally8);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.75f, Screen.width * 0.2f, Screen.height * 0.1f), "Enemy Planes (0 none):");
        Enn1 = GUI.TextField(new Rect(Screen.width * 0.3f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn1);
        Enn2 = GUI.TextField(new Rect(Screen.width * 0.35f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn2);
        Enn3 = GUI.TextField(new Rect(Screen.width * 0.4f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn3);
        Enn4 = GUI.TextField(new Rect(Screen.width * 0.45f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn4);
        Enn5 = GUI.TextField(new Rect(Screen.width * 0.5f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn5);
        Enn6 = GUI.TextField(new Rect(Screen.width * 0.55f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn6);
        Enn7 = GUI.TextField(new Rect(Screen.width * 0.6f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn7);
        Enn8 = GUI.TextField(new Rect(Screen.width * 0.65f, Screen.height * 0.75f, Screen.width * 0.05f, Screen.height * 0.05f), Enn8);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.1f), "Anti-Air:");
        AntiAir = GUI.TextField(new Rect(Screen.width * 0.3f, Screen.height * 0.8f, Screen.width * 0.05f, Screen.height * 0.05f), AntiAir);
        GUI.Label(new Rect(Screen.width * 0.1f, Screen.height * 0.85f, Screen.width * 0.2f, Screen.height * 0.1f), "Enviroment:");
        Enviroment = GUI.TextField(new Rect(Screen.width * 0.3f, Screen.height * 0.85f, Screen.width * 0.05f, Screen.height * 0.05f), Enviroment);
        // Rebuilt every frame in this order: a leading "1", the mode, enemies 1-8, allies 1-8,
        // anti-air, then environment. With all defaults it is "1" followed by nineteen "0"s,
        // twenty characters. An entry longer than one character, such as environment 17, makes the
        // string longer.
        StoredMissionDtls = "1" + DogfightMode + Enn1 + Enn2 + Enn3 + Enn4 + Enn5 + Enn6 + Enn7 + Enn8 + Ally1 + Ally2 + Ally3 + Ally4 + Ally5 + Ally6 + Ally7 + Ally8 + AntiAir + Enviroment;
    }

    public virtual void Main()
    {
    }
}
