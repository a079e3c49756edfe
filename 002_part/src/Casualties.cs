/*
 * Shows the end-of-mission casualties screen and then settles the mission. Start fills the
 * TextMesh rows with names, statuses and new arrivals read from CasualtiesStatics. OnGUI waits for
 * a click, a confirm or a shoot press, or moves on at once when noChanges is set. It then updates
 * the selected character's failed-mission streak, commits the list through
 * CasualtiesStatics.AcceptAndSet and loads Funeral, ZenraviaScenes, MedalScene or RosterMenu. The
 * Over flag makes this settlement run once, and BindingTest.UpdateButtonBits runs in Start and in
 * every Update so the button-down checks in OnGUI see current input.
 */
using System;
using UnityEngine;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Casualties : MonoBehaviour
{
    public GUISkin newSkin;
    /// <summary>
    /// Hidden, while coverScene is shown, whenever there is nothing to display or building the
    /// lists failed.
    /// </summary>
    public Transform hideScene;
    public Transform coverScene;
    public Transform noDeaths;
    public Transform noArrivals;
    /// <summary>
    /// Set when both lists are empty or building them threw; OnGUI then treats it like a confirm
    /// press and settles in that same pass.
    /// </summary>
    public bool noChanges;

    /// <summary>
    /// DeathNames and DeathStatus are filled at the same index, so DeathStatus needs at least as
    /// many entries as DeathNames.
    /// </summary>
    public TextMesh[] DeathNames;
    public TextMesh[] DeathStatus;
    public TextMesh[] NewNames;

    /// <summary>
    /// Set on the first settlement so later OnGUI passes return at once.
    /// </summary>
    public bool Over;

    public virtual void Start()
    {
        BindingTest.UpdateButtonBits();
        {
            // The lists are built only once at least 5 seconds of play time have passed; earlier,
            // the rows keep their existing text and noChanges stays false.
            if (!(Time.time < 5))
            {
                try
                {
                    CasualtiesStatics.GenerateRandom();
                    // Lines[0] holds newline-separated death names and Lines[1] their statuses,
                    // matched by line index.
                    string[] Lines = CasualtiesStatics.GetCasualtiesList();

                    // Splitting an empty string gives a single empty element, so DeathLines[0] is
                    // "" when nobody died; the empty checks below rely on this.
                    string[] DeathLines = Lines[0].Split(new char[] { '\n' });

                    string[] StautsLines = Lines[1].Split(new char[] { '\n' });
                    string[] ArriverLines = CasualtiesStatics.GetNewList().Split(new char[] { '\n' });

                    // Each row is cleared first so rows past the end of the list stay blank; for
                    // example, 3 deaths and 5 rows leave rows 3 and 4 empty.
                    for (int i = 0; i < DeathNames.Length; i++)
                    {
                        DeathNames[i].text = string.Empty;
                        DeathStatus[i].text = string.Empty;

                        if (i < DeathLines.Length)
                            DeathNames[i].text = DeathLines[i] as string;

                        if (i < DeathLines.Length)
                            DeathStatus[i].text = StautsLines[i] as string;
                    }

                    for (int i = 0; i < NewNames.Length; i++)
                    {
                        NewNames[i].text = string.Empty;
                        if (i < ArriverLines.Length)
                            NewNames[i].text = ArriverLines[i] as string;
                    }

                    if (RuntimeServices.EqualityOperator(DeathLines[0], string.Empty))
                    {
                        noDeaths.gameObject.SetActive(true);
                    }

                    if (RuntimeServices.EqualityOperator(ArriverLines[0], string.Empty))
                    {
                        noArrivals.gameObject.SetActive(true);
                    }

                    // With both lists empty the scene is covered and noChanges lets OnGUI continue
                    // without waiting for input.
                    if ((RuntimeServices.EqualityOperator(DeathLines[0], string.Empty)) && (RuntimeServices.EqualityOperator(ArriverLines[0], string.Empty)))
                    {
                        noChanges = true;
                        // Display nothing
                        hideScene.gameObject.SetActive(false);
                        coverScene.gameObject.SetActive(true);
                    }

                }
                catch (Exception e)
                {
                    // Any exception while reading or filling the lists, such as an index out of
                    // range, falls back to the same covered, auto-advancing state as an empty
                    // report.
                    print(e);
                    noChanges = true;
                    // Display nothing
                    hideScene.gameObject.SetActive(false);
                    coverScene.gameObject.SetActive(true);
                }
            }
        }

    }

    public virtual void Update()
    {
        // Keeps button state current every frame for the ButtonDownGet checks in OnGUI.
        BindingTest.UpdateButtonBits();

    }

    public virtual void OnGUI()
    {

        bool someVariable = true;
        // OnGUI can run several times per frame, so without this guard the streak update and scene
        // load could repeat.
        if (Over == someVariable)
        {
            return;
        }

        GUI.skin = newSkin;

        // Settles on a click anywhere on the invisible full-screen button, a confirm or shoot
        // press, or straight away when noChanges is set.
        if (((GUI.Button(new Rect((Screen.width * 0), (Screen.height * 0), (Screen.width * 1), (Screen.height * 1)), string.Empty)) || (BindingTest.ButtonDownGet(InputRequest.MenuNavOk) == someVariable)) || (BindingTest.ButtonDownGet(InputRequest.SHOOT) == someVariable) || (noChanges == someVariable))
        {
            Over = true;
            GlobalVars.MissionComplete();

            print("Mission breakdown----");
            print("Faill -" + ZenraviaScenes.NewFailedMiss);
            print("Died -" + CasualtiesStatics.PlayerDied);
            print("Repromands -" + ZenraviaScenes.NewRepromand);


            // A failed mission extends the streak and any other result resets it to 0; for
            // example, a streak of 2 plus a failure becomes 3, which the branches below send to
            // ZenraviaScenes.
            if (ZenraviaScenes.NewFailedMiss == someVariable)
            {
                print("ADD FM");
                SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow = SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow + 1;
            }
            if (!ZenraviaScenes.NewFailedMiss)
            {
                SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow = 0;
            }

            // Death is checked before every other outcome and clears NewFailedMiss. This path
            // loads Funeral with FuneralNotDismissal true and does not call SaveIfSurvived.
            if (CasualtiesStatics.PlayerDied == someVariable)
            {
                ZenraviaScenes.NewFailedMiss = false;
                CasualtiesStatics.AcceptAndSet();
                print("Player Killed");
                FuneralScript.FuneralNotDismissal = true;
                GlobalVars.MainMenuState = 0;
                Application.LoadLevel("Funeral");
            }
            else
            {
                print("ZENRAVIA- " + CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected));
                print("ZENRAVIA222- " + SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow);

                // A new reprimand that brings the count to exactly 3 removes the pilot through
                // CharRec.KilledPilot and loads Funeral as a dismissal. This check comes before
                // the failed-mission streak.
                if ((ZenraviaScenes.NewRepromand == someVariable) && (CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected) == 3))
                {
                    ZenraviaScenes.NewFailedMiss = false;
                    FuneralScript.FuneralNotDismissal = false;
                    ZenraviaScenes.CurrentReppCount = CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected);  
                    CharRec.KilledPilot(GlobalVars.PlayerSellected);
                    CasualtiesStatics.AcceptAndSet();
                    print("Thrown out for repromands");
                    GlobalVars.MainMenuState = 0;
                    Application.LoadLevel("Funeral");
                }
                else if ((ZenraviaScenes.NewFailedMiss == someVariable) && (SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 5))
                {
                    // Reached when the streak is exactly 5 after the increment above. The pilot is
                    // removed and Funeral loads with FuneralNotDismissal false.
                    FuneralScript.FuneralNotDismissal = false;
                    CharRec.KilledPilot(GlobalVars.PlayerSellected);
                    CasualtiesStatics.AcceptAndSet();
                    print("Thrown out for failed missions");
                    GlobalVars.MainMenuState = 0;
                    Application.LoadLevel("Funeral");
                }
                else if (ZenraviaScenes.NewRepromand == someVariable)
                {
                    // A new reprimand at any count other than 3 stores that count in
                    // CurrentReppCount, saves, and continues to ZenraviaScenes.
                    FuneralScript.FuneralNotDismissal = false;
                    ZenraviaScenes.CurrentReppCount = CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected);
                    CasualtiesStatics.AcceptAndSet();
                    print("Got a reprimand");
                    SaveIfSurvived();
                    GlobalVars.MainMenuState = 0;
                    Application.LoadLevel("ZenraviaScenes");
                }
                else
                {
                    // A streak of 3 or 4 goes to ZenraviaScenes, and this takes priority over a
                    // medal.
                    if (ZenraviaScenes.NewFailedMiss == someVariable)
                        if ((SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 3) || (SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].FailedMissionsInARow == 4))
                        {
                            FuneralScript.FuneralNotDismissal = false;
                            CasualtiesStatics.AcceptAndSet();

                            print("3 or 4 reprimands");
                            SaveIfSurvived();
                            GlobalVars.MainMenuState = 0;


                            Application.LoadLevel("ZenraviaScenes");
                            // Returning here skips the medal and default branches, so the streak
                            // scene wins over a medal.
                            return;
                        }


                    // A medal scene plays only when ZenraviaState is 0.
                    if ((ZenraviaScenes.ZenraviaState == 0) && (MedalGet.MedalGotType != MedalGet.MedalGotTypes.none))
                    {
                        CasualtiesStatics.AcceptAndSet();
                        print("Got medal");
                        SaveIfSurvived();
                        Application.LoadLevel("MedalScene");
                    }
                    else if (CharRec.RequestKIllCount(GlobalVars.PlayerSellected) >= 10 && GlobalVars.ExtraMedal == someVariable && (!SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].hiddenBonousMedalforBackers))
                    {
                        // Set before saving so a character gets this medal at most once; it also
                        // needs at least 10 kills and GlobalVars.ExtraMedal set.
                        SaveLoadData.currentSaveData.characters[GlobalVars.PlayerSellected].hiddenBonousMedalforBackers = true;
                        CasualtiesStatics.AcceptAndSet();
                        print("Got backer medal");
                        MedalGet.MedalGotType = 10;
                        SaveIfSurvived();
                        Application.LoadLevel("MedalScene");
                    }
                    else
                    {
                        // With no scene-specific event, progress is still committed and saved
                        // before leaving.
                        CasualtiesStatics.AcceptAndSet();
                        print("Nothing");
                        SaveIfSurvived();

                        // ZenraviaState values 1 to 5 continue the ZenraviaScenes sequence. Any other
                        // value returns to the roster.
                        if (ZenraviaScenes.ZenraviaState <= 5 && ZenraviaScenes.ZenraviaState >= 1)
                            Application.LoadLevel("ZenraviaScenes");
                        else
                            Application.LoadLevel("RosterMenu");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Saves the current data, and also makes a backup whenever MissionUpto is a multiple of 5: 10
    /// backs up, 12 does not, and 0 also backs up. In this class it is called only on paths where
    /// the pilot survives and is not dismissed.
    /// </summary>
    public virtual void SaveIfSurvived()
    {

        SaveLoadData.SaveCurrentData();
        if ((SaveLoadData.currentSaveData.MissionUpto % 5) == 0)
        {
            SaveLoadData.CreateBackup();
        }


    }

    public virtual void Main()
    {
    }
}
