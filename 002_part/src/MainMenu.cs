/*
 * Runs the flight-school main menu scene: on each frame it reads the global and save-data menu
 * state, chooses which button groups and panels are visible, and refreshes the pilot name list.
 * Button handlers only change a few shared values (GlobalVars.MainMenuState, MenuState,
 * ButtonSellected, Selected and NewPilotState). The next Update turns those values into visibility
 * changes, so handlers and layout code talk through this state rather than calling each other.
 * Start must run first, because it loads the options, progress and save data that Update reads
 * through SaveLoadData and CharRec. After Delete, View, Training or Join, picking a pilot leads to
 * a yes/no delete prompt, a stats panel, a tutorial mission scene or a squadron scene.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenu : MainMenuparent
{
    public Transform MainMenuButtons;

    public Transform FlightSchoolButtons;

    /// <summary>
    /// Sub-screen used while no pilot is selected: 0 shows the core menu, and 1 or 2 shows the
    /// add-pilot screen. AddPilotButtonFunc sets it to 1, and the cancel, done, back and delete
    /// handlers set it back to 0.
    /// </summary>
    public int MenuState;

    public Transform AddNewPilotButton;

    public Transform DeleteAPilotButton;

    public Transform ViewPilotButton;

    public Transform TrainingButton;

    public Transform JoinSquadromButton;

    public Transform QUitButton;

    public Transform AddNewPilotButtonDown;

    public Transform DeleteAPilotButtonDown;

    public Transform ViewPilotButtonDown;

    public Transform TrainingButtonDown;

    public Transform JoinSquadromButtonDown;

    public Transform QUitButtonDown;

    public Transform CancelButton;

    /// <summary>
    /// Name slots for the pilot list, filled by AssignGUINames. Its loops index up to 9, so at
    /// least ten entries are needed.
    /// </summary>
    public GUITextExp[] NamesArray;

    /// <summary>
    /// Wings icons that sit beside the name slots. An icon is shown when its pilot's mission count
    /// is not the 999 value. Like NamesArray, it needs at least ten entries.
    /// </summary>
    public Transform[] GotWingsIcons;

    public Transform CoreMenuButtons;

    public Transform ViewPilotButtons;

    public Transform AddPilotButtons;

    public TextMesh NameText;

    public TextMesh RankTest;

    public TextMesh MissionsText;

    public TextMesh DitchDownText;

    public TextMesh ReprimandsText;

    public TextMesh DogfightsDoneText;

    public TextMesh BombingsDoneText;

    public TextMesh StrafingsDoneText;

    public TextMesh KillsListText;

    public TextMesh KillsList01;

    public TextMesh KillsList02;

    public TextMesh KillsList03;

    public TextMesh KillsList04;

    public TextMesh FlyingSkillsText;

    public TextMesh MechSkillsText;

    public TextMesh ShootingSkillsText;

    public TextMesh StaminaSkillsText;

    public PilotNameInput NameInputField;

    public Transform NameInputActive;

    public Transform SignHere;

    public Transform AcceptNamePhysicalButtion;

    public Transform HiddenButtonsAfterName;

    public TextMesh PilotNameTypedIn;

    public Transform StatEnterStuff;

    public Transform DoneAddPilotButtionPhysical;

    public TextMesh PointsRemainingText;

    public Transform YesNoButtionTrans;

    public string PlayerName = string.Empty;

    /// <summary>
    /// Index of the pilot picked for deleting or viewing. 999 means none, and ShowCorrectButtons
    /// then falls back to the MenuState screens.
    /// </summary>
    public int Selected = 999;

    public Transform QuitQuestion;

    public SaveAccount DebugShowLoadData;

    public Training TrainingSettup;

    /// <summary>
    /// Add-pilot step. 0 means not started, 1 is entering the name and 2 is spending skill points.
    /// AddNewPilotMenu moves it from 0 to 1, AcceptNameButtion sets it to 2, and cancel or done
    /// resets it to 0.
    /// </summary>
    private int NewPilotState;

    public PilotNameInput NameEnterBox;

    /// <summary>
    /// Name captured when the name is accepted. It is shown during the stat step and passed to
    /// CharRec.CreateNewPilot.
    /// </summary>
    private string EnteredName;

    /// <summary>
    /// Button actions whose Reset is called before leaving the scene through Join or Training.
    /// </summary>
    public ClickedAction[] MainMenuButtonsReset;

    /// <summary>
    /// Navigation item that gets controller focus whenever a mode needs a pilot to be picked next.
    /// </summary>
    public ControllerNavigationItem trainingSquadronSellect;

    public ControllerNavigationController menuController;

    public Transform backerMedal;

    public bool DebugMode;

    public int DebugModeLvl;

    public Transform tutorialBarAddPilot;

    public Transform tutorialBarAddPilotStat;

    public Transform BlackOverLay;

    /// <summary>
    /// Medal icons in award order. ViewPilotButtonsSetup reaches Medals[4] once a pilot has more
    /// than four medals.
    /// </summary>
    public Transform[] Medals;

    public Transform TutorialHiddenCancelButton;

    public bool forceTrainingLevel;

    public int forceTutorial;

    /// <summary>
    /// Per-frame driver. The visibility set in MenuStateSet is what the player sees, so any handler
    /// that changes state shows its effect on the next frame.
    /// </summary>
    public virtual void Update()
    {
        DebugShowLoadData = SaveLoadData.currentSaveData;
        MenuStateSet();
        AssignGUINames();
        // The overlay is hidden while a pilot-picking mode (1 to 4) is active and shown otherwise.
        if (ButtonSellected == 1 || ButtonSellected == 2 || ButtonSellected == 3 || ButtonSellected == 4)
            BlackOverLay.gameObject.SetActive(false);
        else
            BlackOverLay.gameObject.SetActive(true);
    }

    /// <summary>
    /// Scene setup. Save data, options, progress and character statics are loaded before the menu
    /// and last-player state, because Update reads them straight away. The free skill points are
    /// reset to their starting amount, and a new squadron roster is created.
    /// </summary>
    public virtual void Start()
    {
        GlobalVars.BuildDevice();
        MonoBehaviour.print(GlobalVars.PlayerSellected);
        MonoBehaviour.print(Application.persistentDataPath);
        SaveLoadData.FetchCurrentData();
        TrainingSettup.SettupTutorial();
        SFXSpawn.Paused = false;
        SFXSpawn.masterSFXVolume = 1f;
        GlobalVars.LoadOptions();
        ZenraviaScenes.ZenraviaState = 0;
        Translator.LoadIntoMemoryText();
        GlobalVars.CheckNewGameState();
        GlobalVars.LoadProgress();
        CharRec.UpdateStatics();
        LoadMenuState();
        LoadLastPlayer();
        FreePoints = originalNumberOfPoints;
        CharRec.PlayerSaveData();
        GlobalVars.LoadOptions();
        SquadronRec.CreateNewRoster();
    }

    /// <summary>
    /// Maps GlobalVars.MainMenuState to a layout. 0 shows the flight-school group plus the detailed
    /// buttons, 2 shows only the quit question, and any other value (QuitButtonFunk sets 1) shows
    /// the MainMenuButtons group.
    /// </summary>
    private void MenuStateSet()
    {
        MainMenu mainMenu = this;
        if (GlobalVars.MainMenuState == 0)
        {
            mainMenu.MainComponents();
            ShowCorrectButtons();
            QuitQuestion.gameObject.SetActive(false);
        }
        else if (GlobalVars.MainMenuState == 2)
        {
            QuitQuestion.gameObject.SetActive(true);
            mainMenu.QuitGameMenu();
        }
        else
        {
            QuitQuestion.gameObject.SetActive(false);
            mainMenu.FlightSchoolComponents();
        }
    }

    /// <summary>
    /// Answer to the quit question. Yes ends the application, and no returns to menu state 0.
    /// </summary>
    public virtual void QuitorBack(bool QuitorNot)
    {
        bool isTrue = true;
        if (QuitorNot == isTrue)
            Application.Quit();
        else
            GlobalVars.MainMenuState = 0;
    }

    /// <summary>
    /// State 0 shows FlightSchoolButtons and hides MainMenuButtons, and it records 0 in the save
    /// data.
    /// </summary>
    private void MainComponents()
    {
        MainMenuButtons.gameObject.SetActive(false);
        FlightSchoolButtons.gameObject.SetActive(true);
        SaveLoadData.currentSaveData.MainMenuState = 0;
    }

    /// <summary>
    /// The JoinSquadronP2 tutorial step is marked Done once this layout is reached.
    /// </summary>
    private void FlightSchoolComponents()
    {
        bool isTrue = true;
        MainMenuButtons.gameObject.SetActive(true);
        FlightSchoolButtons.gameObject.SetActive(false);
        if (Training.TutorialActive == isTrue && Training.CurrentTutorialState == TutorialStates.JoinSquadronP2)
        {
            Training.CurrentTutorialState = TutorialStates.Done;
        }
    }

    private void QuitGameMenu()
    {
        MainMenuButtons.gameObject.SetActive(false);
        FlightSchoolButtons.gameObject.SetActive(false);
    }

    /// <summary>
    /// PC builds load the OptionsMenu scene, and any other device loads OptionsMenuiPad.
    /// </summary>
    public virtual void OptionsHit()
    {
        if (GlobalVars.BuildDevice() == buildDevices.PC)
            Application.LoadLevel("OptionsMenu");
        else
            Application.LoadLevel("OptionsMenuiPad");
    }

    /// <summary>
    /// Chooses the panel. With no pilot selected it follows MenuState. With a selected pilot,
    /// Delete mode (1) shows the yes/no prompt and View mode (2) fills the stats panel.
    /// </summary>
    public virtual void ShowCorrectButtons()
    {
        MainMenu mainMenu = this;
        if (Selected == 999)
        {
            if (MenuState == 0)
                mainMenu.MainMenuFunction();
            else if (MenuState == 1 || MenuState == 2)
                mainMenu.AddNewPilotMenu();

            YesNoButtionTrans.gameObject.SetActive(false);
        }
        else if (ButtonSellected == 1)
            YesorNoDelete();
        else if (ButtonSellected == 2)
        {
            mainMenu.ViewPilotButtonsSetup();
            YesNoButtionTrans.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Lays out the core menu. Each action button has a normal and a pressed ("Down") object. The
    /// pressed one is shown while its mode is the current ButtonSellected, and the tutorial can
    /// hide both.
    /// </summary>
    private void MainMenuFunction()
    {
        CoreMenuButtons.gameObject.SetActive(true);
        ViewPilotButtons.gameObject.SetActive(false);
        AddPilotButtons.gameObject.SetActive(false);
        QUitButton.gameObject.SetActive(true);
        // Add Pilot appears outside the tutorial, or at the tutorial step that asks for it. The
        // roster must also hold fewer than ten pilots, or CharRec must report 999, which elsewhere
        // here means the list is empty.
        if (!Training.TutorialActive || Training.CurrentTutorialState == TutorialStates.AddPilotClick)
            if (CharRec.HowManyCharacters() < 10 || CharRec.HowManyCharacters() == 999)
                AddNewPilotButton.gameObject.SetActive(true);
            else
                AddNewPilotButton.gameObject.SetActive(false);
        else
            AddNewPilotButton.gameObject.SetActive(false);
        // A count of 999 skips all per-pilot buttons, and the else branch hides them.
        if (CharRec.HowManyCharacters() != 999)
        {
            bool anyPilotWithoutMissions = false;
            for (int i = 0; i < CharRec.HowManyCharacters(); i++)
            {
                if (CharRec.TotalMissionsDone(i) == 999)
                    anyPilotWithoutMissions = true;
            }

            // anyPilotWithMissions becomes true when at least one pilot has a mission count other than 999. Only
            // such pilots can join a squadron.
            bool anyPilotWithMissions = false;
            for (int i = 0; i < CharRec.HowManyCharacters(); i++)
            {
                if (CharRec.TotalMissionsDone(i) != 999)
                    anyPilotWithMissions = true;
            }

            if (!Training.TutorialActive)
                if (ButtonSellected == 1)
                {
                    DeleteAPilotButton.gameObject.SetActive(false);
                    DeleteAPilotButtonDown.gameObject.SetActive(true);
                }
                else
                {
                    DeleteAPilotButton.gameObject.SetActive(true);
                    DeleteAPilotButtonDown.gameObject.SetActive(false);
                }
            else
            {
                DeleteAPilotButton.gameObject.SetActive(false);
                DeleteAPilotButtonDown.gameObject.SetActive(false);
            }

            if (!Training.TutorialActive)
                if (ButtonSellected == 2)
                {
                    ViewPilotButton.gameObject.SetActive(false);
                    ViewPilotButtonDown.gameObject.SetActive(true);
                }
                else
                {
                    ViewPilotButton.gameObject.SetActive(true);
                    ViewPilotButtonDown.gameObject.SetActive(false);
                }
            else
            {
                ViewPilotButton.gameObject.SetActive(false);
                ViewPilotButtonDown.gameObject.SetActive(false);
            }

            // Training is hidden during both Join Squadron tutorial steps. Its state also tells
            // the tutorial whether a menu item is currently selected.
            if (Training.CurrentTutorialState == TutorialStates.JoinSquadronP1 || Training.CurrentTutorialState == TutorialStates.JoinSquadronP2)
            {
                TrainingButton.gameObject.SetActive(false);
                TrainingButtonDown.gameObject.SetActive(false);
            }
            else if (ButtonSellected == 3)
            {
                TrainingButton.gameObject.SetActive(false);
                TrainingButtonDown.gameObject.SetActive(true);
                Training.TutorialMenuOpen = MenuOpen.MainMenuSellectedItem;
            }
            else
            {
                Training.TutorialMenuOpen = MenuOpen.MainMenu;
                TrainingButton.gameObject.SetActive(true);
                TrainingButtonDown.gameObject.SetActive(false);
            }

            // Join is hidden until some pilot has flown a mission. It also stays hidden while
            // tutorial progress is 0 or 1 and fewer than three tutorials (0 to 2) are complete.
            if (!anyPilotWithMissions || ((SaveLoadData.currentSaveData.TutorialProgress == 0 || SaveLoadData.currentSaveData.TutorialProgress == 1) && (SaveLoadData.currentSaveData.TutorialsComplete == 0 || SaveLoadData.currentSaveData.TutorialsComplete == 1 || SaveLoadData.currentSaveData.TutorialsComplete == 2)))
            {
                JoinSquadromButton.gameObject.SetActive(false);
                JoinSquadromButtonDown.gameObject.SetActive(false);
            }
            else if (ButtonSellected == 4)
            {
                Training.TutorialMenuOpen = MenuOpen.MainMenuSellectedItem;
                JoinSquadromButton.gameObject.SetActive(false);
                JoinSquadromButtonDown.gameObject.SetActive(true);
            }
            else
            {
                JoinSquadromButton.gameObject.SetActive(true);
                JoinSquadromButtonDown.gameObject.SetActive(false);
            }

            // Cancel is shown only while a mode is active outside the tutorial. During the
            // tutorial with a mode active, its visibility is left as it was.
            if (ButtonSellected != 0)
            {
                if (!Training.TutorialActive)
                    CancelButton.gameObject.SetActive(true);
            }
            else
                CancelButton.gameObject.SetActive(false);
        }
        else
        {
            DeleteAPilotButtonDown.gameObject.SetActive(false);
            DeleteAPilotButton.gameObject.SetActive(false);
            ViewPilotButton.gameObject.SetActive(false);
            TrainingButton.gameObject.SetActive(false);
            JoinSquadromButton.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the stats panel for Selected. A 999 mission or dogfight count is shown as "0". Skill
    /// indices 0 to 3 map to flying, stamina, mechanics and shooting.
    /// </summary>
    private void ViewPilotButtonsSetup()
    {
        bool cn = true;
        Training.TutorialMenuOpen = MenuOpen.ViewPilot;
        CoreMenuButtons.gameObject.SetActive(false);
        ViewPilotButtons.gameObject.SetActive(true);
        AddPilotButtons.gameObject.SetActive(false);
        NameText.text = CharRec.RequestSpecificName(Selected);
        RankTest.text = CharRec.GetPlayerRank(Selected);
        if (CharRec.TotalMissionsDone(Selected) != 999) MissionsText.text = CharRec.TotalMissionsDone(Selected).ToString(); else MissionsText.text = "0";
        DitchDownText.text = CharRec.RequestDitchDowns(Selected).ToString();
        ReprimandsText.text = CharRec.RequestRepromands(Selected).ToString();
        if (CharRec.RequestMissDog(Selected) != 999) DogfightsDoneText.text = CharRec.RequestMissDog(Selected).ToString(); else DogfightsDoneText.text = "0";
        BombingsDoneText.text = CharRec.RequestMissBom(Selected).ToString();
        StrafingsDoneText.text = CharRec.RequestMissStr(Selected).ToString();
        KillsList01.text = CharRec.RequestSpecificKills(Selected, 0).ToString();
        KillsList02.text = CharRec.RequestSpecificKills(Selected, 1).ToString();
        KillsList03.text = CharRec.RequestSpecificKills(Selected, 2).ToString();
        KillsList04.text = CharRec.RequestSpecificKills(Selected, 3).ToString();
        FlyingSkillsText.text = Translator.GetSkillRankName(0, CharRec.GetPlayerRank(Selected, 0));
        StaminaSkillsText.text = Translator.GetSkillRankName(1, CharRec.GetPlayerRank(Selected, 1));
        MechSkillsText.text = Translator.GetSkillRankName(2, CharRec.GetPlayerRank(Selected, 2));
        ShootingSkillsText.text = Translator.GetSkillRankName(3, CharRec.GetPlayerRank(Selected, 3));
        // The backer medal needs both the global ExtraMedal flag and the selected pilot's own
        // flag.
        if (GlobalVars.ExtraMedal == cn && SaveLoadData.currentSaveData.characters[Selected].hiddenBonousMedalforBackers == cn) backerMedal.gameObject.SetActive(true);
        else
            backerMedal.gameObject.SetActive(false);
        // All medals are hidden first, then the first min(total, 5) are shown. For example, a
        // total of 3 shows Medals[0] to Medals[2].
        var arrayLength = Medals.Length;
        for (var i = 0; i < arrayLength; i++) Medals[i].gameObject.SetActive(false);
        if (CharRec.GetMedalTotal(Selected) > 0) Medals[0].gameObject.SetActive(true);
        if (CharRec.GetMedalTotal(Selected) > 1) Medals[1].gameObject.SetActive(true);
        if (CharRec.GetMedalTotal(Selected) > 2) Medals[2].gameObject.SetActive(true);
        if (CharRec.GetMedalTotal(Selected) > 3) Medals[3].gameObject.SetActive(true);
        if (CharRec.GetMedalTotal(Selected) > 4) Medals[4].gameObject.SetActive(true);
    }

    /// <summary>
    /// Runs every frame while MenuState is 1 or 2. On the first frame it only moves NewPilotState
    /// from 0 to 1, so the name step draws from the next frame on.
    /// </summary>
    private void AddNewPilotMenu()
    {
        bool isTrue = true;
        CoreMenuButtons.gameObject.SetActive(false);
        ViewPilotButtons.gameObject.SetActive(false);
        AddPilotButtons.gameObject.SetActive(true);
        if (NewPilotState == 0) NewPilotState = 1;
        else
        {
            if (NewPilotState == 1)
            {
                tutorialBarAddPilotStat.gameObject.SetActive(false);
                // Name step: the name box is unlocked. In the tutorial the accept button moves to
                // a different spot and the hidden cancel button is removed.
                NameEnterBox.Locked = false;
                if (Training.TutorialActive == isTrue)
                {
                    tutorialBarAddPilot.gameObject.SetActive(true);
                    Training.TutorialMenuOpen = MenuOpen.AddPilotName;
                    TutorialHiddenCancelButton.gameObject.SetActive(false);
                    AcceptNamePhysicalButtion.localPosition = new Vector3(1.290902f, AcceptNamePhysicalButtion.localPosition.y, 3.416183f);
                }
                else
                {
                    tutorialBarAddPilot.gameObject.SetActive(false);
                    TutorialHiddenCancelButton.gameObject.SetActive(true);
                    AcceptNamePhysicalButtion.localPosition = new Vector3(-3.125648f, AcceptNamePhysicalButtion.localPosition.y, 3.84037f);
                }

                StatEnterStuff.gameObject.SetActive(false);
                DoneAddPilotButtionPhysical.gameObject.SetActive(false);
                PilotNameTypedIn.text = string.Empty;
                NameInputActive.gameObject.SetActive(true);
                AcceptNamePhysicalButtion.gameObject.SetActive(false);
                SignHere.gameObject.SetActive(true);
                HiddenButtonsAfterName.gameObject.SetActive(true);
                // Once any text is typed, the accept button appears and the buttons hidden after
                // naming are turned off.
                if (NameInputField.HoldString != string.Empty)
                {
                    AcceptNamePhysicalButtion.gameObject.SetActive(true);
                    HiddenButtonsAfterName.gameObject.SetActive(false);
                }

                Training.StatEnterOpen = false;
            }
            else if (NewPilotState == 2)
            {
                tutorialBarAddPilot.gameObject.SetActive(false);
                Training.StatEnterOpen = true;
                NameEnterBox.Locked = true;
                if (Training.TutorialActive == isTrue)
                {
                    tutorialBarAddPilotStat.gameObject.SetActive(true);
                    DoneAddPilotButtionPhysical.localPosition = new Vector3(1.290902f, DoneAddPilotButtionPhysical.localPosition.y, 3.880441f);
                }
                else
                {
                    tutorialBarAddPilotStat.gameObject.SetActive(false);
                    DoneAddPilotButtionPhysical.localPosition = new Vector3(-3.125648f, DoneAddPilotButtionPhysical.localPosition.y, 3.84037f);
                }

                StatEnterStuff.gameObject.SetActive(true);
                if (FreePoints == 0)
                {
                    PointsRemainingText.text = Translator.GetText("#NoPoints");
                    DoneAddPilotButtionPhysical.gameObject.SetActive(true);
                }
                else
                {
                    PointsRemainingText.text = Translator.GetText("#Points") + FreePoints.ToString();
                    DoneAddPilotButtionPhysical.gameObject.SetActive(false);
                }

                AcceptNamePhysicalButtion.gameObject.SetActive(false);
                PilotNameTypedIn.text = EnteredName;
                NameInputActive.gameObject.SetActive(false);
                SignHere.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Leaves the add-pilot flow and puts the selection state, typed name, per-skill points and
    /// free points back to their starting values.
    /// </summary>
    public virtual void CancelPilotNewbuttion()
    {
        NewPilotState = 0;
        MenuState = 0;
        Selected = 999;
        ButtonSellected = 0;
        PilotNameTypedIn.text = string.Empty;
        NameInputField.HoldString = string.Empty;
        Points1 = 0;
        Points2 = 0;
        Points3 = 0;
        Points4 = 0;
        FreePoints = originalNumberOfPoints;
    }

    /// <summary>
    /// Moves to the stat step, keeping the typed name for the pilot that will be created.
    /// </summary>
    public virtual void AcceptNameButtion()
    {
        NewPilotState = 2;
        EnteredName = NameInputField.HoldString;
    }

    /// <summary>
    /// Reads up to four skill sliders into the new pilot's skill values. A null slider or any
    /// slider past the fourth leaves that value at 0. Afterwards it resets the flow the same way as
    /// cancel.
    /// </summary>
    public virtual void DoneAddPilotButtion()
    {
        bool isTrue = true;
        int[] skillPoints = new int[4];
        for (int i = 0; i < skillSliders.Length; i++)
        {
            if ((UnityEngine.Object)skillSliders[i] != (UnityEngine.Object)null && i < skillPoints.Length)
            {
                skillPoints[i] = skillSliders[i].currentNumberOfPoints;
                MonoBehaviour.print(skillSliders[i].currentNumberOfPoints);
            }
        }

        CharRec.CreateNewPilot(EnteredName, skillPoints[0], skillPoints[1], skillPoints[2], skillPoints[3]);
        MenuState = 0;
        NewPilotState = 0;
        PilotNameTypedIn.text = string.Empty;
        NameInputField.HoldString = string.Empty;
        Points1 = 0;
        Points2 = 0;
        Points3 = 0;
        Points4 = 0;
        FreePoints = originalNumberOfPoints;
        // In the tutorial, the tutorial is told a pilot was added and the done button's world x is
        // moved back to its non-tutorial value.
        if (Training.TutorialActive == isTrue)
        {
            Training.AddedNewPilot();
            var position = DoneAddPilotButtionPhysical.position;
            position.x = -3.125648f;
            DoneAddPilotButtionPhysical.position = position;
        }
    }

    /// <summary>
    /// Refreshes the pilot list every frame. A count of 999 hides the first ten slots and icons.
    /// Otherwise, the first loop names and shows each pilot's slot, and the second loop sets slots
    /// 1 to 9.
    /// </summary>
    public virtual void AssignGUINames()
    {
        var characters = CharRec.HowManyCharacters();
        if (CharRec.HowManyCharacters() == 999)
            for (var i = 0; i < 10; i++)
            {
                NamesArray[i].gameObject.transform.gameObject.SetActive(false);
                GotWingsIcons[i].gameObject.transform.gameObject.SetActive(false);
            }
        else
        {
            for (var i = 0; i < characters; i++)
            {
                // Names are shown with two leading spaces.
                NamesArray[i].TextString = "  " + CharRec.RequestSpecificName(i);
                NamesArray[i].gameObject.transform.gameObject.SetActive(true);
                if (CharRec.TotalMissionsDone(i) != 999) GotWingsIcons[i].gameObject.transform.gameObject.SetActive(true);
                else
                    GotWingsIcons[i].gameObject.transform.gameObject.SetActive(false);
            }

            // For a slot i+1 beyond the roster, the name and wings icon are hidden. For example,
            // with 3 pilots, i = 0 and 1 keep slots 1 and 2, and i = 2 to 8 hide slots 3 to 9.
            for (var i = 0; i < 9; i++)
                if (i < CharRec.HowManyCharacters() - 1)
                {
                    NamesArray[i + 1].gameObject.transform.gameObject.SetActive(true);
                    if (CharRec.TotalMissionsDone(i) != 999) GotWingsIcons[i].gameObject.transform.gameObject.SetActive(true);
                    else
                        GotWingsIcons[i].gameObject.transform.gameObject.SetActive(false);
                }
                else
                {
                    NamesArray[i + 1].gameObject.transform.gameObject.SetActive(false);
                    GotWingsIcons[i + 1].gameObject.transform.gameObject.SetActive(false);
                }
        }
    }

    /// <summary>
    /// Called with the index of the pilot slot that was pressed. The effect depends on the mode:
    /// Delete and View store the index, Join enters the squadron scenes, and Training starts a
    /// tutorial mission.
    /// </summary>
    public virtual void PilotButtonDown(int PilotButtonHit)
    {
        if (ButtonSellected == 1 || ButtonSellected == 2) Selected = PilotButtonHit;
        // Join only accepts pilots whose mission count is not 999. The choice is kept in
        // PlayerPrefs under "PlayerSell" and in GlobalVars.
        if (ButtonSellected == 4 && CharRec.TotalMissionsDone(PilotButtonHit) != 999)
        {
            SaveLoadData.currentSaveData.MainMenuState = 1;
            PlayerPrefs.SetString("PlayerSell", PilotButtonHit.ToString());
            GlobalVars.PlayerSellected = PilotButtonHit;
            ButtonSellected = 0;
            DogfightController.TutorialMission = false;
            for (int i = 0; i < MainMenuButtonsReset.Length; i++) MainMenuButtonsReset[i].Reset();
            // A pilot's first join plays the Zenravia scene and marks (and saves) the pilot as
            // having joined. Later joins go straight to the roster.
            if (!SaveLoadData.currentSaveData.characters[PilotButtonHit].HasJoinedBefore)
            {
                ZenraviaScenes.zenraviaPopsUp = true;
                SaveLoadData.currentSaveData.characters[PilotButtonHit].HasJoinedBefore = true;
                CharRec.SaveToPreffs();
                Application.LoadLevel("ZenraviaScenes");
            }
            else
                Application.LoadLevel("RosterMenu");
        }

        if (ButtonSellected == 3)
        {
            // Random.Range with ints excludes the upper bound, so this rolls 1, 2 or 3.
            int missionNumber = UnityEngine.Random.Range(1, 4);
            forceTrainingLevel = false;
            if (forceTrainingLevel)
            {
                missionNumber = forceTutorial;
                if (missionNumber <= 0)
                    missionNumber = 0;
                if (missionNumber > 3)
                    missionNumber = 3;
            }

            SaveLoadData.currentSaveData.MainMenuState = 0;
            SaveLoadData.currentSaveData.TutorialsComplete = 0;
            PlayerPrefs.SetString("PlayerSell", PilotButtonHit.ToString());
            GlobalVars.MainMenuState = 0;
            GlobalVars.PlayerSellected = PilotButtonHit;
            // TutorialsComplete 0, 1 and 2 map to missions 1, 2 and 3 and replace the rolled
            // value.
            if (SaveLoadData.currentSaveData.TutorialsComplete == 0)
                missionNumber = 1;
            if (SaveLoadData.currentSaveData.TutorialsComplete == 1)
                missionNumber = 2;
            if (SaveLoadData.currentSaveData.TutorialsComplete == 2)
                missionNumber = 3;
            // Each mission records its index as FailledTutorialMission (0, 1 or 2) and flags the
            // tutorial as engaged before the scene loads. The dogfight scene has separate PC and
            // mobile versions.
            if (missionNumber == 1)
            {
                ZenraviaScenes.FailledTutorialMission = 0;
                DogfightController.TutorialMission = true;
                ZenraviaScenes.TutorialEngaged = true;
                ButtonSellected = 0;

                if (GlobalVars.BuildDevice() == buildDevices.PC)
                    LoadingScript.LoadLevel("DogfightPrefabTest");
                else
                    LoadingScript.LoadLevel("DogfightPrefabTestMobile");
                for (int i = 0; i < MainMenuButtonsReset.Length; i++)
                    MainMenuButtonsReset[i].Reset();
            }
            else if (missionNumber == 2)
            {
                ZenraviaScenes.FailledTutorialMission = 1;
                LoadingScript.LoadLevel("StrafeTest");
                ZenraviaScenes.TutorialEngaged = true;
                ButtonSellected = 0;
                for (int i = 0; i < MainMenuButtonsReset.Length; i++)
                    MainMenuButtonsReset[i].Reset();
            }
            else if (missionNumber == 3)
            {
                ZenraviaScenes.FailledTutorialMission = 2;
                LoadingScript.LoadLevel("Bombing");
                ZenraviaScenes.TutorialEngaged = true;
                ButtonSellected = 0;
                for (int i = 0; i < MainMenuButtonsReset.Length; i++)
                    MainMenuButtonsReset[i].Reset();
            }
        }
    }

    /// <summary>
    /// Closes the stats panel and returns to the core menu with nothing selected.
    /// </summary>
    public virtual void BackfromView()
    {
        MenuState = 0;
        Selected = 999;
        ButtonSellected = 0;
    }

    /// <summary>
    /// Opens the add-pilot screen and sets up the skill bars for the stat step.
    /// </summary>
    public virtual void AddPilotButtonFunc()
    {
        MenuState = 1;
        SetUpSkillBars();
    }

    /// <summary>
    /// Delete mode always takes over, even from another mode, and moves controller focus to the
    /// pilot list.
    /// </summary>
    public virtual void DeletePilotButtonFunc()
    {
        ButtonSellected = 1;
        menuController.SetSpecificButtonAsActive(trainingSquadronSellect);
    }

    /// <summary>
    /// Ignored while Delete mode is active, so a pending delete can't be switched to viewing.
    /// </summary>
    public virtual void ViewPilotButtonFunc()
    {
        if (ButtonSellected != 1)
        {
            menuController.SetSpecificButtonAsActive(trainingSquadronSellect);
            ButtonSellected = 2;
        }
    }

    /// <summary>
    /// Also ignored during Delete mode. Otherwise it enters Training mode and focuses the pilot
    /// list.
    /// </summary>
    public virtual void TrainingButtonFunk()
    {
        if (ButtonSellected != 1)
        {
            menuController.SetSpecificButtonAsActive(trainingSquadronSellect);
            ButtonSellected = 3;
        }
    }

    public virtual void JoinSquadButtonFunk()
    {
        ButtonSellected = 4;
        menuController.SetSpecificButtonAsActive(trainingSquadronSellect);
    }

    /// <summary>
    /// Clears the chosen pilot and moves to menu state 1, the layout handled by
    /// FlightSchoolComponents.
    /// </summary>
    public virtual void QuitButtonFunk()
    {
        GlobalVars.PlayerSellected = 999;
        GlobalVars.MainMenuState = 1;
    }

    /// <summary>
    /// Only clears the mode. Selected is left unchanged.
    /// </summary>
    public virtual void CancelButtonFunk()
    {
        ButtonSellected = 0;
    }

    /// <summary>
    /// Yes removes the selected pilot and saves. Both answers then clear the selection and return
    /// to the core menu.
    /// </summary>
    public virtual void AreYouSureDelete(bool YesNoDel)
    {
        bool isTrue = true;
        if (YesNoDel == isTrue)
        {
            CharRec.RemovePilot(Selected);
            CharRec.SaveToPreffs();
            MonoBehaviour.print(Selected);
            Selected = 999;
            MenuState = 0;
            ButtonSellected = 0;
        }
        else
        {
            Selected = 999;
            MenuState = 0;
            ButtonSellected = 0;
        }
    }

    /// <summary>
    /// Shown every frame while a pilot is picked in Delete mode. Cancel is hidden so the choice
    /// must be answered yes or no.
    /// </summary>
    public virtual void YesorNoDelete()
    {
        YesNoButtionTrans.gameObject.SetActive(true);
        CancelButton.gameObject.SetActive(false);
    }
}
