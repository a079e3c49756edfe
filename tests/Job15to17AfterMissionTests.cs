// Jobs 15-17: after a mission. Flight log and casualties (PC Casualties; mobile flight log and
// casualties pages), funeral and rollback (FuneralScript, ReProMandScript, RevertButtons; mobile
// funeral page), commanding officer (ZenraviaScenes, ExtraMissions; mobile Zenravia page).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Job15to17AfterMissionTests : GameTest
{
	// ---- shared set-up: a slot as the game writes it, the flags a finished mission leaves ----

	static string SlotFile(string name) { return GetSteamPathManager.GetSavePath() + name + ".xml"; }

	internal static SaveAccount ReadSlot(string name = "SF0") { return SaveLoadData.DeserializeFunc(SlotFile(name), typeof(SaveAccount)); }

	// Boot, then slot 0 as a new game makes it: first save, roster, one pilot; then the mission count.
	internal static void NewSlot(int missionUpto)
	{
		Boot();
		ZenraviaScenes.NewRepromand = ZenraviaScenes.NewFailedMiss = ZenraviaScenes.TutorialEngaged = false;
		ZenraviaScenes.SkipSpecialMissions = ZenraviaScenes.zenraviaPopsUp = false;
		ZenraviaScenes.ZenraviaState = ZenraviaScenes.CurrentReppCount = 0;
		ZenraviaScenes.WinLose = true;
		MedalGet.MedalGotType = 0;
		GlobalVars.PlayerSellected = 0;
		Diary.PilotsInMission = "";
		CasualtiesStatics.WipeSlate();
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
		GlobalVars.CheckNewGameState();
		CharRec.CreateNewPilot("Ace", 100, 100, 100, 100);
		SaveLoadData.currentSaveData.TutorialsComplete = 999;
		SaveLoadData.currentSaveData.MissionUpto = missionUpto;
		SaveLoadData.SaveCurrentData();
	}

	static TextMesh[] Texts(int n, string name)
	{
		return Enumerable.Range(0, n).Select(i => new GameObject(name + i).AddComponent<TextMesh>()).ToArray();
	}

	static Transform Part(string name) { return new GameObject(name).transform; }

	// 34 kills and the first medal one point short, in the slot: the mission's end awards it (1).
	internal static void EarnsAMedal(Character pilot)
	{
		pilot.kills[0] = 34;
		pilot.medalStatus[0] = 9;
	}

	// The PC Casualties scene, once the game has run five seconds (Start skips the roll before that).
	internal static Casualties CasualtiesScene()
	{
		Host.Frame(5f);
		Casualties c = Make<Casualties>();
		c.hideScene = Part("Hide"); c.coverScene = Part("Cover");
		c.noDeaths = Part("NoDeaths"); c.noArrivals = Part("NoArrivals");
		c.DeathNames = Texts(6, "Dead"); c.DeathStatus = Texts(6, "Status"); c.NewNames = Texts(6, "New");
		return c;
	}

	// A click on the screen, and the level it loads.
	internal static void ClickOn(string level)
	{
		Host.PressButton("");
		Frames(1);
		Assert.Equal(level, Application.loadedLevelName);
	}

	// A strafing run on mission 7's line as the briefing and the level score it: two trucks, this
	// many hit (fewer than two fail it), and a red cross hit or not.
	internal static void Strafed(int trucks, bool redCross)
	{
		Diary.LoadMissionEntry(7);
		Make<MissionBrifingHandle>().StartMenu();
		ScoreCalcStrafing.Reset();
		ScoreCalcStrafing.SetupLevel(EnemyTypes.TRUCK, 2);
		for (int i = 0; i < trucks; i++) ScoreCalcStrafing.AddKill(EnemyTypes.TRUCK);
		if (redCross) ScoreCalcStrafing.HitRedCross();
	}

	// A dogfight on mission 6's line as DogfightController and the planes score it: the player's
	// kills, and the first wingman shot down or not. Gives the wingman's name.
	internal static string Dogfought(int kills, bool wingmanLost)
	{
		Diary.LoadMissionEntry(6);
		ScoreCalc.SetupMatch(1);
		for (int i = 0; i < kills; i++) ScoreCalc.PlayerKill(1);
		int wingman = int.Parse(Diary.GetAllyFromPossInList(0));
		if (wingmanLost) ScoreCalc.AllyShotDown(wingman);
		return SquadronRec.GetSpecificName(wingman);
	}

	// The end screen ("EndLvlScene") as the scene holds it, every text and panel wired, after its
	// first frame (which applies the mission's results).
	internal static LvlEnd EndScreen()
	{
		LvlEnd end = Make<LvlEnd>();
		foreach (System.Reflection.FieldInfo f in typeof(LvlEnd).GetFields())
		{
			if (f.FieldType == typeof(TextMesh)) f.SetValue(end, Texts(1, f.Name)[0]);
			if (f.FieldType == typeof(TextMesh[])) f.SetValue(end, Texts(5, f.Name));
			if (f.FieldType == typeof(Transform)) f.SetValue(end, Part(f.Name));
		}
		Frames(1);
		return end;
	}

	// The end screen and the casualties, each clicked on; the casualties lead to `level`.
	internal static void ThroughCasualtiesTo(string level)
	{
		EndScreen();
		ClickOn("Casualties");
		CasualtiesScene();
		Frames(1);
		ClickOn(level);
	}

	// The casualties' click leads to the Funeral scene, which is then built.
	static void CasualtiesThenFuneral()
	{
		CasualtiesScene();
		Frames(1);
		ClickOn("Funeral");
		FuneralScript funeral = Make<FuneralScript>();
		funeral.Funeral01 = Part("Funeral01"); funeral.Funeral02 = Part("Funeral02"); funeral.FuneralAnim = Part("Anim");
	}

	static T Page<T>(MobileMenuManager manager, string name) where T : MobileMenuHandle
	{
		T page = Make<T>(name);
		page.menuName = name;
		page.rootObject = new GameObject(name + "Root");
		manager.menuHandlers.Add(page);
		return page;
	}

	// The "Mobile Menu" scene's manager; pages are added by the caller before the first frame.
	static MobileMenuManager MobileMenu(string firstPage)
	{
		Application.platform = RuntimePlatform.Android;
		MobileMenuManager.loadMenu = firstPage;
		MobileMenuManager manager = Make<MobileMenuManager>();
		manager.fadeTime = 0.1f;
		return manager;
	}

	// Frames until the fade in or out has run its course.
	static void Settle() { Frames(8, 0.05f); }


	static string[] Dates(int fromDay, int toDay, string month)
	{
		return Enumerable.Range(fromDay, toDay - fromDay + 1).Select(d => d + " " + month + " 1916").ToArray();
	}

	// ---- Job 15: flight log and casualties ----

	[Fact]
	public void Job15PcCasualtiesRaiseTheMissionCountShowTheDeadAndSaveWithABackup()
	{
		NewSlot(4);
		UnityEngine.Random.seed = 15;
		int[] lostIds = { 2, 5, 7, 8 };
		string[] lost = lostIds.Select(SquadronRec.GetSpecificName).ToArray();
		Diary.PilotsInMission = "2";
		foreach (int id in lostIds) CasualtiesStatics.SetLostPilot(id);
		Casualties scene = CasualtiesScene();
		Frames(1);
		Assert.Equal(lost, scene.DeathNames.Take(4).Select(t => t.text));
		Assert.Contains(scene.DeathStatus[0].text, Dates(8, 13, "May").Select(d => "Killed " + d));
		Assert.All(scene.DeathStatus.Skip(1).Take(3), t => Assert.Contains(t.text, Dates(8, 13, "May").Select(d => "Killed " + d).Append("Wounded")));
		string[] arrived = scene.NewNames.Select(t => t.text).Where(n => n != "").ToArray();
		Assert.InRange(arrived.Length, 2, 3);
		Host.PressButton("");
		Frames(1);
		Assert.Equal("RosterMenu", Application.loadedLevelName);
		SaveAccount saved = ReadSlot();
		Assert.Equal(5, saved.MissionUpto);
		string[] dead = saved.DeadRosterMembersAndPlayers.Select(d => d.name).ToArray();
		Assert.Equal(lost, dead.Take(4));
		Assert.Equal(10 - dead.Length + arrived.Length, saved.RosterMembers.Count);
		Assert.Equal(5, ReadSlot("SFRVT0").MissionUpto);
		AssertNoScriptErrors();
	}

	[Fact]
	public void Job15MobileFlightLogShowsItsRowsThenCasualtiesPageThenRoster()
	{
		NewSlot(1);
		UnityEngine.Random.seed = 15;
		string lost = Dogfought(2, true);
		MobileMenuManager manager = MobileMenu("Flight Log");
		FlightLogMenuHandle log = Page<FlightLogMenuHandle>(manager, "Flight Log");
		// The row prefab: a pilot item holding its four texts.
		log.dogfightListObject = Make<FlightLogFighterPilotItem>("Row").gameObject;
		TextMesh[] row = Texts(4, "RowText");
		foreach (TextMesh t in row) t.transform.parent = log.dogfightListObject.transform;
		FlightLogFighterPilotItem item = log.dogfightListObject.GetComponent<FlightLogFighterPilotItem>();
		item.nameText = row[0]; item.killsText = row[1]; item.statusText = row[2]; item.balloonsText = row[3];
		log.dogfightPioltListRoot = Part("Rows");
		CasultiesMenuHandle casualties = Page<CasultiesMenuHandle>(manager, "Casualties");
		casualties.casultiesNamesText = Texts(1, "Names")[0];
		casualties.casultiesInjurysText = Texts(1, "Injuries")[0];
		casualties.arrivalsNamesText = Texts(1, "Arrivals")[0];
		Page<MobileMenuHandle>(manager, "Roster");
		FlightLogContinueAction next = Make<FlightLogContinueAction>();
		next.menuManager = manager; next.flightLogHandler = log; next.casultiesHandler = casualties;
		next.casultiesMenuName = "Casualties"; next.rosterMenuName = "Roster";
		Settle();
		FlightLogFighterPilotItem[] rows = log.dogfightPioltListRoot.GetComponentsInChildren<FlightLogFighterPilotItem>();
		Assert.Equal(4, rows.Length);
		Assert.Equal(new[] { "2", Translator.GetText("#KIA") }, new[] { rows[0].killsText.text, rows[1].statusText.text });
		Assert.EndsWith(lost, rows[1].nameText.text);

		next.OnAction();
		Settle();
		Assert.Equal("Casualties", Showing(manager));
		Assert.StartsWith(lost + "\n", casualties.casultiesNamesText.text);
		Assert.Contains(casualties.casultiesInjurysText.text.Split('\n')[0], Dates(29, 30, "April").Select(d => "Killed " + d).Concat(Dates(1, 3, "May").Select(d => "Killed " + d)));
		Assert.Equal(2, ReadSlot().MissionUpto);

		CasultiesContinueAction done = Make<CasultiesContinueAction>();
		done.menuManager = manager; done.flightLogHandler = log; done.rosterMenuName = "Roster";
		done.OnAction();
		Settle();
		Assert.Equal("Roster", Showing(manager));
		Assert.Contains(ReadSlot().DeadRosterMembersAndPlayers, d => d.name == lost);
		AssertNoScriptErrors();
	}

	// ---- Job 16: funeral and rollback ----

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void Job16DeadPilotFuneralThenLoadBackupOrContinue(bool loadBackup)
	{
		NewSlot(5);
		SaveLoadData.CreateBackup();
		CasualtiesStatics.PlayerAlsoDied();
		CasualtiesThenFuneral();
		Frames(10, 0.1f);
		Host.PressButton("");
		Frames(15, 0.1f);
		Assert.Equal("PlayerDiedRevert", Application.loadedLevelName);

		ReProMandScript revert = Make<ReProMandScript>();
		revert.SceneObjects = Part("Objects"); revert.SceneObject2 = Part("Objects2");
		revert.TextPart1 = Texts(1, "Text1")[0]; revert.TextPart2 = Texts(1, "Text2")[0];
		RevertButtons button = Make<RevertButtons>();
		button.RevertSaveScript = revert;
		button.ButtonType = loadBackup ? RevertButtons.ButtonTypes.Load : RevertButtons.ButtonTypes.Continue;
		Frames(1);
		Assert.Equal("Continue from last save-", revert.TextPart1.text);
		button.OnAction();
		Frames(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		SaveAccount saved = ReadSlot();
		Assert.Equal(loadBackup, saved.characters.Any(ch => ch.name == "Ace"));
		Assert.Equal(loadBackup, saved.rollbackUsed);
		Assert.Equal(!loadBackup, saved.Memorials.Any(m => m.Name == "Ace"));
		AssertNoScriptErrors();
	}

	[Fact]
	public void Job16MobileFuneralPageShowsTheGraveAndSavesTheDeathOnLeaving()
	{
		NewSlot(3);
		CasualtiesStatics.PlayerAlsoDied();
		MobileMenuManager manager = MobileMenu("Funeral");
		FuneralMenuHandle funeral = Page<FuneralMenuHandle>(manager, "Funeral");
		funeral.graveStoneText = Texts(1, "Grave")[0];
		funeral.continueButton = new GameObject("Continue");
		funeral.graveMovementTime = 0.5f;
		Page<MobileMenuHandle>(manager, "Flight School");
		ChangeMobileMenuAction next = Make<ChangeMobileMenuAction>();
		next.menuName = "Flight School";
		Settle();
		Assert.Equal("Second Lieutenant\nAce", funeral.graveStoneText.text);
		Frames(10, 0.1f);
		Assert.True(funeral.continueButton.activeSelf);

		next.OnAction();
		Settle();
		Assert.Equal("Flight School", Showing(manager));
		Assert.Contains(ReadSlot().Memorials, m => m.Name == "Ace");
		AssertNoScriptErrors();
	}

	// ---- Job 17: commanding officer ----

	static ZenraviaScenes OfficerScene()
	{
		ZenraviaScenes officer = Make<ZenraviaScenes>();
		officer.ZenraviaPic = Part("Pic"); officer.BackgroundPlaneStuff = Part("Plane");
		officer.ExtraMissions = Part("Extra"); officer.YesNoPannel = Part("YesNo");
		officer.ZenraviaTextBar = Part("Bar");
		officer.ZenraviaText = Texts(1, "OfficerText")[0];
		return officer;
	}

	// From the mission's end through the end screen and the casualties: a kill that makes the pilot
	// a Captain, a red cross hit (first reprimand), a third failed mission in a row.
	[Theory]
	[InlineData("promoted", "#GetCaptain")]
	[InlineData("reprimand", "#Warning1")]
	[InlineData("third failure", "#Warning1")]
	public void Job17OfficerShowsEachStateAndMovesOn(string outcome, string key)
	{
		NewSlot(6);
		SaveLoadData.currentSaveData.characters[0].FailedMissionsInARow = outcome == "third failure" ? 2 : 0;
		CharRec.AddKillsSpecific(0, outcome == "promoted" ? 27 : 0, 0, 0, 0);
		if (outcome == "promoted") Dogfought(1, false);
		else Strafed(outcome == "reprimand" ? 2 : 0, outcome == "reprimand");
		ThroughCasualtiesTo("ZenraviaScenes");
		ZenraviaScenes officer = OfficerScene();
		Frames(1);
		Assert.Equal(officer.GetLineBreaks(Translator.GetText(key)), officer.ZenraviaText.text);
		ClickOn("RosterMenu");
		Character pilot = ReadSlot().characters[0];
		Assert.Equal(1, outcome == "promoted" ? pilot.dogfightMissions : pilot.strafingMissions);
		AssertNoScriptErrors();
	}

	[Fact]
	public void Job17ThirdReprimandDismissesThroughTheFuneralToTheOfficer()
	{
		NewSlot(6);
		SaveLoadData.currentSaveData.characters[0].repromands = 2;
		Strafed(2, true);
		EndScreen();
		ClickOn("Casualties");
		CasualtiesThenFuneral();
		Frames(1);
		Assert.Equal("ZenraviaScenes", Application.loadedLevelName);
		ZenraviaScenes officer = OfficerScene();
		Frames(1);
		Assert.Equal(officer.GetLineBreaks(Translator.GetText("#GetDissmiss")), officer.ZenraviaText.text);
		Host.PressButton("");
		Frames(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Contains(ReadSlot().Memorials, m => m.Name == "Ace");
		// No AssertNoScriptErrors: ZenraviaScenes.Start reads the pilot Casualties has removed
		// (an exception the game has too; the scene goes on from the state the funeral set).
	}

	[Theory]
	[InlineData(true, 87)]
	[InlineData(false, 92)]
	public void Job17ExtraMissionsQuestionGoesBothWays(bool yes, int missionAfter)
	{
		NewSlot(87);
		Make<RosterMenu>().ContinueButton();
		Assert.Equal("ZenraviaScenes", Application.loadedLevelName);
		ZenraviaScenes officer = OfficerScene();
		ExtraMissions answer = Make<ExtraMissions>();
		answer.MenuTarg = officer;
		answer.ExtraMissionState = yes ? ExtraMissions.PlayExtraMissions.Yes : ExtraMissions.PlayExtraMissions.No;
		Frames(1);
		Assert.Equal("Would you like to play the extra missions?", officer.ZenraviaText.text);
		Assert.True(officer.ExtraMissions.gameObject.activeSelf);
		answer.OnAction();
		Frames(1);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("DiaryNew", LoadingScript.TargetLVL);
		// A later officer scene shows its own text, and its press saves the count the answer left.
		ZenraviaScenes.ZenraviaState = 3;
		officer = OfficerScene();
		Frames(1);
		Assert.Equal(officer.GetLineBreaks(Translator.GetText("#GetCaptain")), officer.ZenraviaText.text);
		Host.PressButton("");
		Frames(1);
		Assert.Equal("RosterMenu", Application.loadedLevelName);
		Assert.Equal(missionAfter, ReadSlot().MissionUpto);
		AssertNoScriptErrors();
	}

	// From the flight log of a failed run (the fourth in a row) or of a third reprimand.
	[Theory]
	[InlineData(3, 0, "#Warning2", "Roster", true)]
	[InlineData(0, 2, "#GetDissmiss", "Flight School", false)]
	public void Job17MobileOfficerPageShowsTheStateAndMovesOn(int streak, int reprimands, string key, string page, bool pilotKept)
	{
		NewSlot(6);
		SaveLoadData.currentSaveData.characters[0].FailedMissionsInARow = streak;
		SaveLoadData.currentSaveData.characters[0].repromands = reprimands;
		SaveLoadData.SaveCurrentData();
		Strafed(reprimands > 0 ? 2 : 0, reprimands > 0);
		MobileMenuManager manager = MobileMenu("Flight Log");
		FlightLogContinueAction log = Make<FlightLogContinueAction>();
		log.menuManager = manager; log.zenraviaMenuName = "Zenravia Page";
		log.flightLogHandler = Page<FlightLogMenuHandle>(manager, "Flight Log");
		ZenraviaMenuHandle officer = Page<ZenraviaMenuHandle>(manager, "Zenravia Page");
		officer.zenraviaStoryText = Texts(1, "Story")[0];
		officer.continueButton = new GameObject("Continue");
		Page<MobileMenuHandle>(manager, "Roster");
		Page<MobileMenuHandle>(manager, "Flight School");
		ZenraviaContinueAction next = Make<ZenraviaContinueAction>();
		next.menuManager = manager; next.rosterMenuName = "Roster";
		Settle();
		log.OnAction();
		Settle();
		Assert.Equal(Translator.GetText(key), officer.zenraviaStoryText.text);
		Assert.True(officer.continueButton.activeSelf);
		next.OnAction();
		Settle();
		Assert.Equal(page, Showing(manager));
		Assert.Equal(pilotKept, ReadSlot().characters.Any(ch => ch.name == "Ace"));
		AssertNoScriptErrors();
	}

	// ---- rules ----

	// PC: the next scene once a strafing run's end and its casualties are accepted, and the streak
	// and dismissal it keeps (the reprimand, promotion and third failure: Job17 above).
	[Theory]
	[InlineData("died", 0, "Funeral", true)]
	[InlineData("failed", 4, "Funeral", false)]
	[InlineData("failed medal", 1, "MedalScene", false)]
	[InlineData("backer", 0, "MedalScene", false)]
	[InlineData("", 4, "RosterMenu", false)]
	public void PcNextSceneAfterCasualties(string outcome, int streak, string level, bool funeral)
	{
		NewSlot(6);
		string lost = SquadronRec.GetSpecificName(1);
		CasualtiesStatics.SetLostPilot(1);
		Character pilot = SaveLoadData.currentSaveData.characters[0];
		if (outcome == "backer") CharRec.AddKillsSpecific(0, 10, 0, 0, 0);
		GlobalVars.ExtraMedal = outcome == "backer"; // as a backer build's boot sets it
		pilot.FailedMissionsInARow = streak;
		if (outcome.Contains("died")) CasualtiesStatics.PlayerAlsoDied();
		if (outcome.Contains("medal")) EarnsAMedal(pilot);
		Strafed(outcome.Contains("failed") ? 0 : 2, false);
		ThroughCasualtiesTo(level);
		bool removed = level == "Funeral";
		if (removed) Assert.Equal(funeral, FuneralScript.FuneralNotDismissal);
		Assert.Equal(removed, !SaveLoadData.currentSaveData.characters.Contains(pilot));
		if (!removed) Assert.Equal(outcome.Contains("failed") ? streak + 1 : 0, pilot.FailedMissionsInARow);
		Assert.Contains(SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers, d => d.name == lost);
		AssertNoScriptErrors();
	}

	// Mobile: funeral, officer, medal, top ten, newspaper, roster, the first that applies, once the
	// flight log has applied a strafing run's end.
	[Theory]
	[InlineData("died reprimand", 0, "Funeral")]
	[InlineData("reprimand medal", 0, "Zenravia")]
	[InlineData("failed medal", 3, "Zenravia")]
	[InlineData("failed medal top", 2, "Medal")]
	[InlineData("top news", 0, "TopTen")]
	[InlineData("news", 0, "Newspaper")]
	[InlineData("", 0, "Roster")]
	public void MobileNextPageAfterCasualties(string outcome, int streak, string page)
	{
		NewSlot(7);
		SaveLoadData.currentSaveData.characters[0].FailedMissionsInARow = streak;
		if (outcome.Contains("medal")) EarnsAMedal(SaveLoadData.currentSaveData.characters[0]);
		SaveLoadData.SaveCurrentData();
		if (outcome.Contains("died")) CasualtiesStatics.PlayerAlsoDied();
		Strafed(outcome.Contains("failed") ? 0 : 2, outcome.Contains("reprimand"));
		MobileMenuManager manager = MobileMenu("Flight Log");
		CasultiesContinueAction next = Make<CasultiesContinueAction>();
		next.menuManager = manager;
		next.flightLogHandler = Page<FlightLogMenuHandle>(manager, "Flight Log");
		Page<CasultiesMenuHandle>(manager, "Casualties");
		foreach (string name in new[] { "Funeral", "Zenravia", "Medal", "Roster" }) Page<MobileMenuHandle>(manager, name);
		next.topTenHandle = Page<Top10Handle>(manager, "TopTen");
		next.newspaperHandle = Page<NewspaperMenuHandle>(manager, "Newspaper");
		if (outcome.Contains("top")) next.topTenHandle.missionsToShowTop10.Add(7);
		if (outcome.Contains("news")) next.newspaperHandle.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 7 } };
		next.funeralMenuName = "Funeral"; next.zenraviaMenuName = "Zenravia"; next.medalMenuName = "Medal";
		next.topTenName = "TopTen"; next.newspaperName = "Newspaper"; next.rosterMenuName = "Roster";
		Settle();
		next.OnAction();
		Assert.Equal(page, Showing(manager));
		AssertNoScriptErrors();
	}

	// Mobile flight log: a failure lengthens the streak, a success ends it; three in a row call the officer.
	[Theory]
	[InlineData(true, 2, "Zenravia")]
	[InlineData(true, 1, "Roster")]
	[InlineData(false, 4, "Roster")]
	public void MobileFlightLogKeepsTheFailedStreak(bool failed, int streak, string page)
	{
		NewSlot(3);
		SaveLoadData.currentSaveData.characters[0].FailedMissionsInARow = streak;
		SaveLoadData.SaveCurrentData();
		Strafed(failed ? 0 : 2, false);
		MobileMenuManager manager = MobileMenu("Flight Log");
		FlightLogContinueAction next = Make<FlightLogContinueAction>();
		next.menuManager = manager;
		next.flightLogHandler = Page<FlightLogMenuHandle>(manager, "Flight Log");
		Page<MobileMenuHandle>(manager, "Zenravia");
		Page<MobileMenuHandle>(manager, "Roster");
		next.zenraviaMenuName = "Zenravia"; next.rosterMenuName = "Roster";
		Settle();
		next.OnAction();
		Assert.Equal(page, Showing(manager));
		SaveAccount saved = ReadSlot();
		Assert.Equal(4, saved.MissionUpto);
		Assert.Equal(failed ? streak + 1 : 0, saved.characters[0].FailedMissionsInARow);
		AssertNoScriptErrors();
	}

	// A backup is written when the finished mission brings the count to a multiple of five.
	[Theory]
	[InlineData(9, true)]
	[InlineData(10, false)]
	public void BackupEveryFifthMission(int missionUpto, bool backup)
	{
		NewSlot(missionUpto);
		CasualtiesScene();
		Frames(1);
		Host.PressButton("");
		Frames(1);
		Assert.Equal(missionUpto + 1, ReadSlot().MissionUpto);
		Assert.Equal(backup, File.Exists(SlotFile("SFRVT0")));
	}

	// Across a month change every day from one mission's date to the next can be drawn, no other.
	[Fact]
	public void RandomDateAcrossAMonthChange()
	{
		NewSlot(2);
		var drawn = new System.Collections.Generic.HashSet<string>();
		for (int seed = 0; seed < 200; seed++)
		{
			UnityEngine.Random.seed = seed;
			drawn.Add(Translator.GetRandomDate());
		}
		Assert.Equal(Dates(29, 30, "April").Concat(Dates(1, 3, "May")).OrderBy(d => d), drawn.OrderBy(d => d));
	}

	// Rank name from kills plus the hidden offset, and rank number from kills.
	[Theory]
	[InlineData(4, 0, "#SecLuit", 0)]
	[InlineData(12, 0, "#SecLuit", 1)]
	[InlineData(13, 0, "#Luit", 2)]
	[InlineData(20, 10, "#Capt", 2)]
	[InlineData(28, 0, "#Capt", 3)]
	[InlineData(34, 0, "#Maj", 4)]
	[InlineData(66, 0, "#Maj", 4)]
	[InlineData(67, 0, "#Leui", 5)]
	public void RankFromKills(int kills, int offset, string rankKey, int rankNumber)
	{
		NewSlot(1);
		CharRec.AddKillsSpecific(0, kills - 1, 1, 0, 0);
		SaveLoadData.currentSaveData.characters[0].rankOffset = offset;
		Assert.Equal(Translator.GetText(rankKey), CharRec.GetPlayerRank(0));
		Assert.Equal(rankNumber, CharRec.GetPlayerRankInt(0));
	}
}
