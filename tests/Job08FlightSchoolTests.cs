// Job 8: flight school, view, delete, join the squadron, the roster. PC: MainMenu's pilot
// buttons, ZenraviaScenes' intro, RosterMenu; mobile: FlightSchoolHandle, PilotButtonAction,
// ViewPilotHandle, MainMenuHandle, RosterMenuHandle.
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the flight school on PC and on mobile: viewing a pilot, deleting one, joining the
/// squadron and the roster that follows. Each test starts from the save that SeedSlot writes to
/// slot 0.
/// </summary>
public class Job08FlightSchoolTests : MenuSceneTest
{
	// A slot past the tutorial: pilots Ann (5 kills, 3 dogfights), Bob and Cal (20 kills), and
	// a squadron whose order by rank then kills is Mac, Lee, Ray, Cal (the player), Tom.
	static void SeedSlot()
	{
		SaveAccount save = new SaveAccount();
		save.TutorialProgress = 999;
		save.TutorialsComplete = 999;
		foreach (string name in new[] { "Ann", "Bob", "Cal" })
			save.characters.Add(new Character { name = name });
		// kills[0] is the count the PC view page shows in KillsList01, which is why the PC test
		// expects "5" for Ann.
		save.characters[0].kills[0] = 5;
		save.characters[0].dogfightMissions = 3;
		save.characters[2].kills[0] = 20;
		// Each row is a name, a kill count and a rank offset. The cells are boxed here and cast
		// back in the loop below, so the columns must stay string, int, int or the casts throw.
		object[,] roster = { { "Lee", 2, 30 }, { "Tom", 9, 0 }, { "Mac", 12, 20 }, { "Ray", 25, 0 } };
		for (int i = 0; i < 4; i++)
			save.RosterMembers.Add(new RosterMember { name = (string)roster[i, 0], kills = (int)roster[i, 1], rankOffset = (int)roster[i, 2], missions = 1 });
		for (int i = 0; i < 20; i++) save.AvaliableTeamNames.Add("Spare" + i);
		// The file name is appended straight onto the save path. The using block closes the
		// writer, so the XML is fully written before any menu reads slot 0.
		using (StreamWriter file = new StreamWriter(GetSteamPathManager.GetSavePath() + "SF0.xml"))
			new XmlSerializer(typeof(SaveAccount)).Serialize(file, save);
		SaveLoadData.currentSaveSlot = 0;
	}

	/// <summary>
	/// Both tests expect this order. Index 3 is Cal, the player's pilot, which the PC test checks
	/// through PlayerSellectedTing[3].
	/// </summary>
	static readonly string[] RosterOrder = { "Mac", "Lee", "Ray", "Cal", "Tom" };

	/// <summary>
	/// Clicks the pilot at list index id with a throwaway name button. The mode (view, delete or
	/// join) comes from the menu choice pressed before, and the one frame lets the menu respond.
	/// </summary>
	static void PilotButton(MainMenu menu, int id)
	{
		PilotsNamesButtons button = Make<PilotsNamesButtons>();
		button.menu = menu;
		button.ButtonPlayerID = id;
		button.OnAction();
		Frames(1);
	}

	[Fact]
	public void PcViewDeleteJoinTwiceAndTheSortedRoster()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		SeedSlot();
		MainMenu menu = MainMenuScene();
		Press(menu, FlightSchoolMenu.MenuChoice.View);
		PilotButton(menu, 0);
		Assert.Equal("Ann", menu.NameText.text);
		Assert.Equal("3", menu.MissionsText.text);
		Assert.Equal("5", menu.KillsList01.text);
		Assert.Equal("Second Lieutenant", menu.RankTest.text);
		Press(menu, FlightSchoolMenu.MenuChoice.BackFromView);

		// Deleting Bob, index 1, leaves the list as Ann, Cal, so every later PilotButton(menu, 1)
		// picks Cal.
		Press(menu, FlightSchoolMenu.MenuChoice.Delete);
		PilotButton(menu, 1);
		Assert.True(menu.YesNoButtionTrans.gameObject.activeSelf);
		Press(menu, FlightSchoolMenu.MenuChoice.DeleteYes);
		Assert.Equal("Bob", SavedSlot(0).Memorials[0].Name);
		Assert.Equal(2, SavedSlot(0).characters.Count);

		Press(menu, FlightSchoolMenu.MenuChoice.JoinSquad);
		PilotButton(menu, 1);
		Assert.Equal("ZenraviaScenes", Application.loadedLevelName);
		Wired<ZenraviaScenes>();
		Frames(1);
		// A press on the intro scene moves on to the roster.
		Host.PressButton("");
		Frames(1);
		Assert.Equal("RosterMenu", Application.loadedLevelName);
		RosterMenu roster = Wired<RosterMenu>();
		Frames(1);
		for (int i = 0; i < RosterOrder.Length; i++) Assert.Equal(RosterOrder[i], roster.CharacterNames[i].text);
		Assert.True(roster.PlayerSellectedTing[3].gameObject.activeSelf);

		// After going back, the memorial is still in the loaded save. Joining with Cal a second
		// time goes straight to RosterMenu, with no ZenraviaScenes intro in between.
		roster.BackButton();
		menu = MainMenuScene();
		Assert.Equal("Bob", SaveLoadData.currentSaveData.Memorials[0].Name);
		Press(menu, FlightSchoolMenu.MenuChoice.JoinSquad);
		PilotButton(menu, 1);
		Assert.Equal("RosterMenu", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	[Fact]
	public void MobileViewDeleteJoinAndTheSortedRoster()
	{
		StartOn(RuntimePlatform.Android);
		SeedSlot();
		MobileMenuManager manager = Make<MobileMenuManager>();
		FlightSchoolHandle school = Wired<FlightSchoolHandle>();
		school.menuName = MobileMenuManager.loadMenu = "Flight School";
		school.mobileMenuManager = manager;
		school.viewPilot = "View Pilot";
		school.mainMenu = "Main Menu";
		// The order of this array matters below: 0 deletes, 1 views, 2 begins training, 3 joins
		// the squadron.
		MobileButtonSelectedAction[] modes = new MobileButtonSelectedAction[4];
		for (int i = 0; i < 4; i++) modes[i] = Make<MobileButtonSelectedAction>();
		school.deletePilotSelecter = modes[0];
		school.viewPilotSelecter = modes[1];
		school.beginTrainingSelecter = modes[2];
		school.joinSquadrenSelecter = modes[3];
		school.pilotManager = Wired<PilotListManager>();
		school.pilotManager.flightSchoolHandle = school;
		school.pilotManager.pilotButtonPrefab = Wired<PilotButtonAction>().gameObject;
		ViewPilotHandle view = Wired<ViewPilotHandle>();
		view.menuName = "View Pilot";
		view.statsViewManager = Wired<MobileViewPilotMissionInfo>();
		MainMenuHandle main = Wired<MainMenuHandle>();
		main.menuName = "Main Menu";
		main.menuManager = manager;
		main.rosterMenuName = "Roster";
		main.buttonFunctionCaller = Make<DelegateCallerAction>();
		RosterMenuHandle roster = Wired<RosterMenuHandle>();
		roster.menuName = "Roster";
		roster.roterPilotPrefab = Wired<MobileRosterPilotItem>().gameObject;
		manager.menuHandlers.AddRange(new MobileMenuHandle[] { school, view, main, roster });
		// The 40 frames give the manager time to open its first menu and the pilot list time to
		// fill. The 70-frame waits later cover each change of menu.
		Frames(40);

		modes[1].OnAction();
		Pilots(school)[0].OnAction();
		Frames(70);
		Assert.True(view.rootObject.activeSelf);
		Assert.Equal("Ann", view.statsViewManager.pilotNameText.text);
		Assert.Equal("3", view.statsViewManager.missionsText.text);
		Assert.True(manager.ChangeMenu("Flight School"));
		Frames(70);

		modes[0].OnAction();
		Pilots(school)[1].OnAction();
		Frames(1);
		Assert.Equal("Bob", SavedSlot(0).Memorials[0].Name);
		Assert.Equal(new[] { "Ann", "Cal" }, System.Array.ConvertAll(Pilots(school), p => p.pilotNameMesh.text));

		modes[3].OnAction();
		Pilots(school)[1].OnAction();
		// Index 1 is Cal once Bob is gone.
		Assert.Equal(1, GlobalVars.PlayerSellected);
		Frames(70);
		Assert.True(main.rootObject.activeSelf);
		main.buttonFunctionCaller.OnAction();
		Frames(70);
		List<string> rows = new List<string>();
		foreach (MobileRosterPilotItem row in roster.pilotListRoot.GetComponentsInChildren<MobileRosterPilotItem>())
			rows.Add(row.pilotNameText.text.Substring(row.pilotNameText.text.LastIndexOf(' ') + 1));
		Assert.Equal(RosterOrder, rows);
		AssertNoScriptErrors();
	}

	/// <summary>
	/// GetComponentsInChildren returns the buttons in hierarchy order, so an index here matches the
	/// position in the pilot list.
	/// </summary>
	static PilotButtonAction[] Pilots(FlightSchoolHandle school)
	{
		return school.pilotManager.pilotListRoot.GetComponentsInChildren<PilotButtonAction>();
	}
}
