// Job 9: the diary and the mission briefing (PC DiaryProgress + MissionBriefing; mobile
// DiaryMenuHandle + MissionBrifingHandle), and the mission-line rules they rest on.
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the diary and the briefing that follows it, on PC and on mobile. Job10 reuses NewSave and
/// ContinueIntoMission to reach a mission.
/// </summary>
public class Job09DiaryBriefingTests : GameTest
{
	// A save in slot 0 with its roster, one pilot and the mission reached.
	internal static void NewSave(int mission)
	{
		// The slot is fetched, saved and fetched again before anything is added, so the roster and
		// the pilot are built on data that has already been through a save.
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
		SaveLoadData.FetchCurrentData();
		SquadronRec.CreateNewRoster();
		CharRec.CreateNewPilot("Ace", 5, 5, 5, 5);
		// Index 0 is the pilot just created, the only one in the slot.
		GlobalVars.PlayerSellected = 0;
		// The mission is set last and then saved, so the saved file holds the roster, the pilot
		// and the mission reached.
		SaveLoadData.currentSaveData.MissionUpto = mission;
		SaveLoadData.SaveCurrentData();
	}

	/// <summary>
	/// Steps at 1/30 s per frame until the level loads or max frames have passed. The default of
	/// 300 is ten simulated seconds. The check runs before each frame, so no frame runs if the
	/// level is already loaded, and on a timeout the assert reports the level actually reached.
	/// </summary>
	static void FramesUntilLevel(string level, int max = 300)
	{
		for (int i = 0; i < max && Application.loadedLevelName != level; i++) Host.Frame(1f / 30f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	/// <summary>
	/// Gives each text field its own fresh TextMesh, named after what it holds, so an assert reads
	/// back exactly what the code under test wrote.
	/// </summary>
	static TextMesh Text(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	/// <summary>
	/// Used as corners of the diary's text areas. The corners (0,0) and (1000,1000) make one large
	/// box.
	/// </summary>
	static Transform At(float x, float y)
	{
		Transform t = new GameObject("corner").transform;
		t.position = new Vector3(x, y, 0);
		return t;
	}

	[Fact]
	public void PcDiaryOfTheSavedMissionLeadsToTheBriefingAndOnIntoTheMission()
	{
		Boot();
		NewSave(3);
		Application.LoadLevel("DiaryNew");
		// The chained assignment makes the TempDiary's DiaryText and page the same TextMesh.
		TextMesh page = Make<TempDiary>().DiaryText = Text("page");
		DiaryProgress diary = Make<DiaryProgress>();
		diary.FadeInObject = Make<MeshRenderer>("Fade");
		Frames(100);
		Assert.Equal("3 May 1916\n \nDiary entry for mission 3 (dogfight, destroy all enemies)", page.text);
		// The two presses, 70 frames apart, take the diary through to the MissionBriefing level.
		Host.PressButton("");
		Frames(70);
		Host.PressButton("");
		FramesUntilLevel("MissionBriefing");

		MissionBriefing briefing = Make<MissionBriefing>();
		briefing.MissionDesc = Text("objective");
		briefing.MissionType = Text("type");
		briefing.FlightGroup = Text("ranks");
		briefing.FlightGroupNames = Text("names");
		briefing.FlightGroupObject = new GameObject("flight group").transform;
		briefing.SecondryTargetsTitle = new GameObject("secondary title").transform;
		briefing.SecondryTargets = Text("secondary");
		briefing.DateText = Text("date");
		briefing.MissionsText = Text("missions");
		briefing.KillText = Text("kills");
		Frames(1);
		Assert.Equal("Objective of mission 3: destroy all enemies", briefing.MissionDesc.text);
		Assert.Equal("Dog", briefing.MissionType.text);
		Assert.Equal("Secondary objective of mission 3: come home safe", briefing.SecondryTargets.text);
		Assert.StartsWith("Second Lieutenant\n", briefing.FlightGroup.text);
		Assert.StartsWith("Ace\n", briefing.FlightGroupNames.text);
		// Counting the '\n' characters counts the lines. "Ace\nA\nB\nC\n" splits into 5 parts, and
		// 5 - 1 = 4.
		Assert.Equal(4, briefing.FlightGroupNames.text.Split('\n').Length - 1); // the player and 3 wingmen
		Assert.True(briefing.FlightGroupObject.gameObject.activeSelf);
		Assert.False(briefing.SecondryTargetsTitle.gameObject.activeSelf);
		Assert.Equal("3 May 1916", briefing.DateText.text);
		Assert.Equal("0", briefing.MissionsText.text);
		Assert.Equal("0", briefing.KillText.text);

		ContinueIntoMission(briefing, "DogfightPrefabTest");
		AssertNoScriptErrors();
	}

	// The briefing shown, its Continue clicked, then the loading screen until the mission.
	internal static void ContinueIntoMission(MissionBriefing briefing, string level)
	{
		Frames(1);
		MissionBriefingAction go = Make<MissionBriefingAction>();
		go.menu = briefing;
		go.state = MissionBriefingAction.MenuChoice.Continue;
		go.OnAction();
		FramesUntilLevel("Loading");
		Make<LoadingScript>().LoadingText = Text("Loading");
		FramesUntilLevel(level);
	}

	[Fact]
	public void MobileDiaryPagesThenTheBriefingTexts()
	{
		Boot();
		NewSave(3);
		// The platform is switched only after NewSave, so the save is built as on the default
		// platform.
		Application.platform = RuntimePlatform.Android;
		// Names the menu the manager opens first, before the test changes to Diary.
		MobileMenuManager.loadMenu = "Roster";
		MobileMenuManager manager = Make<MobileMenuManager>();
		RosterMenuHandle roster = Make<RosterMenuHandle>();
		roster.menuName = "Roster";
		DiaryMenuHandle diary = Make<DiaryMenuHandle>();
		diary.menuName = "Diary";
		diary.nextMenu = "Briefing";
		diary.menuManger = manager;
		diary.nonImageTextLocation = Text("page");
		diary.imageTextLocation = Text("beside photo");
		diary.imageRenderer = Make<MeshRenderer>("photo");
		// The chained assignments give both text areas, with photo and without, the same corners.
		diary.nonTextBottomLeft = diary.textBottomLeft = At(0, 0);
		diary.nonTextUpRight = diary.textUpRight = At(1000, 1000);
		MissionBrifingHandle briefing = Make<MissionBrifingHandle>();
		briefing.menuName = "Briefing";
		briefing.primartTargetText = Text("primary");
		briefing.flightGroupText = Text("flight group");
		briefing.flightGroupRoot = new GameObject("flight root");
		briefing.secondaryTargetsRoot = new GameObject("secondary root");
		briefing.secondaryTargetsText = Text("secondary");
		briefing.dateText = Text("date");
		manager.menuHandlers.AddRange(new MobileMenuHandle[] { roster, diary, briefing });
		Frames(40);

		Assert.True(manager.ChangeMenu("Diary"));
		Frames(70);
		MobileDiaryContinueAction next = Make<MobileDiaryContinueAction>();
		next.diaryMenu = diary;
		next.OnAction();
		Frames(70);
		// The page text is compared trimmed, so whitespace added around the entry does not count.
		Assert.Equal(Translator.GetText("Dir3"), diary.nonImageTextLocation.text.Trim());
		next.OnAction();
		Frames(70);

		Assert.Equal(Translator.GetText("Obj3"), briefing.primartTargetText.text);
		Assert.StartsWith("Objective of mission 3", briefing.primartTargetText.text);
		// Three newlines here, against four on PC, where the player's own line is also listed.
		Assert.Equal(3, briefing.flightGroupText.text.Split('\n').Length - 1);
		Assert.True(briefing.flightGroupRoot.activeSelf);
		Assert.False(briefing.secondaryTargetsRoot.activeSelf);
		Assert.Equal(Translator.GetDate(3), briefing.dateText.text);
		AssertNoScriptErrors();
	}
}
