// Job 19: the top ten and the newspaper. PC: the roster's continue (RosterMenuAction) into the
// "Top10Pilots" scene (Top10Pilots, top10Button) or the "Newspaper" scene (NewsPaperScript);
// mobile: the top-ten page (Top10Handle) and the newspaper page (NewspaperMenuHandle).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers what follows the roster: the PC scenes for the top ten and the newspaper, and the mobile
/// pages. Each test runs through to the screen that comes after.
/// </summary>
public class Job19TopTenNewspaperTests : GameTest
{
	/// <summary>
	/// Runs the roster's Continue choice, then advances one frame before callers read the loaded
	/// level.
	/// </summary>
	static void RosterContinue()
	{
		RosterMenuAction action = Make<RosterMenuAction>();
		action.menu = Make<RosterMenu>();
		action.state = RosterMenuAction.MenuChoice.Continue;
		action.OnAction();
		Frames(1);
	}

	/// <summary>
	/// Gives the loading scene its text mesh and runs one frame. The tests then expect the level it
	/// leads to.
	/// </summary>
	static void LoadingScene()
	{
		Make<LoadingScript>().LoadingText = J7.Text();
		Frames(1);
	}

	/// <summary>
	/// Mission 15 is stage 2 in the stage table. The Baron entry is put only in the second list,
	/// and it heads the board above the roster's pilots.
	/// </summary>
	[Fact]
	public void TopTenRanksPilotsByKillsWithTheDeadCrossedOutThenTheDiary()
	{
		Boot();
		J7.Slot(15, 12);
		string dead = J7.KillRosterMember(11);
		RosterContinue();
		Assert.Equal("Top10Pilots", Application.loadedLevelName);

		// The board gets ten name meshes, ten kill meshes and ten cross-out lines, one of each per
		// row.
		Top10Pilots board = Make<Top10Pilots>();
		board.NameMeshes = new TextMesh[10];
		board.KillsMeshes = new TextMesh[10];
		board.CrossedOut = new Transform[10];
		for (int i = 0; i < 10; i++)
		{
			board.NameMeshes[i] = J7.Text();
			board.KillsMeshes[i] = J7.Text();
			board.CrossedOut[i] = new GameObject("Line").transform;
		}
		for (int i = 0; i < 2; i++) board.Top10Lists.Add(new Top10List());
		board.Top10Lists[1].charactersInList.Add(new CharacterInList { name = "Baron", kills = 80 });
		top10Button ok = Make<top10Button>();
		ok.menu = board;
		ok.OkNotBack = true;
		Frames(1);

		// The first three rows are Baron with 80 kills, Ace with 12 and the killed pilot with 11.
		// The dead pilot stays on the board.
		Assert.Equal(new[] { "Baron", "Ace", dead }, board.NameMeshes.Take(3).Select(t => t.text));
		Assert.Equal(new[] { "80", "12", "11" }, board.KillsMeshes.Take(3).Select(t => t.text));
		int[] kills = board.KillsMeshes.Select(t => int.Parse(t.text)).ToArray();
		// The whole kills column, all ten rows and not just the first three, must be in descending
		// order.
		Assert.Equal(kills.OrderByDescending(k => k), kills);
		// Only the third row, the dead pilot's, shows its cross-out line.
		Assert.Equal(new[] { false, false, true, false }, board.CrossedOut.Take(4).Select(t => t.gameObject.activeSelf));

		// OK goes through the loading scene to the diary.
		ok.OnAction();
		Frames(1);
		LoadingScene();
		Assert.Equal("DiaryNew", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	[Fact]
	public void NewspaperShowsItsHeadlineThenTheDiary()
	{
		Boot();
		J7.Slot(66, 0);
		RosterContinue();
		Assert.Equal("Newspaper", Application.loadedLevelName);
		NewsPaperScript paper = Make<NewsPaperScript>();
		paper.TextObject = J7.Text();
		Frames(1);
		// The headline is the #News02 text with each "*" turned into a line break. The non-empty
		// check stops two empty strings from passing the comparison.
		Assert.Equal(Translator.GetText("#News02").Replace("*", "\n"), paper.TextObject.text);
		Assert.NotEqual("", paper.TextObject.text);

		Host.PressButton("");
		Frames(1);
		Assert.Equal("DiaryNew", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	[Fact]
	public void MobileTopTenThenNewspaperThenRoster()
	{
		Boot();
		J7.Slot(31, 12);
		string dead = J7.KillRosterMember(11);
		// The row prefab holds its name text, kills text and dead line as children, so each copy
		// carries its own parts.
		GameObject row = new GameObject("Row");
		MobileTopTenPilotItem item = row.AddComponent<MobileTopTenPilotItem>();
		item.pilotNameText = J7.Text();
		item.killsText = J7.Text();
		item.deadLineObject = new GameObject("Line");
		item.pilotNameText.transform.parent = item.killsText.transform.parent = item.deadLineObject.transform.parent = row.transform;

		Top10Handle topTen = J7.Page<Top10Handle>("Top Ten");
		NewspaperMenuHandle news = J7.Page<NewspaperMenuHandle>("Newspaper");
		MobileMenuHandle roster = J7.Page<MobileMenuHandle>("Roster");
		MobileMenuManager menus = J7.Pages(topTen, news, roster, J7.Page<MobileMenuHandle>("End Game"));
		topTen.menuManager = news.menuManager = menus;
		topTen.missionsToShowTop10.Add(31);
		topTen.listParent = new GameObject("List").transform;
		topTen.topTenPilotPrefab = row;
		topTen.newspaperHandle = news;
		topTen.newspaperName = "Newspaper";
		topTen.rosterMenuName = news.rosterMenuName = "Roster";
		news.endGameMenuName = "End Game";
		// The entry for mission 31 carries newspaper number 2, and the test expects that to show
		// the #News03 text. With gameOver left unset, Done goes to the roster, not to End Game.
		news.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 31, newspaperNumber = 2f } };
		news.newspaperText = J7.Text();
		news.leftPoint = new GameObject("Left").transform;
		news.rightPoint = new GameObject("Right").transform;
		news.rightPoint.position = new Vector3(100f, 0f, 0f);
		topTen.buttonFunctionCaller = J7.Button();
		news.buttonFunctionCaller = J7.Button();

		J7.Settle();
		// The list is built from the prefab, with ten rows under listParent. Ace comes first and
		// the killed pilot second, and only the second row shows its line.
		MobileTopTenPilotItem[] rows = topTen.listParent.GetComponentsInChildren<MobileTopTenPilotItem>();
		Assert.Equal(10, rows.Length);
		Assert.Equal(new[] { "Ace", dead }, rows.Take(2).Select(r => r.pilotNameText.text));
		Assert.Equal(new[] { false, true, false }, rows.Take(3).Select(r => r.deadLineObject.activeSelf));

		topTen.buttonFunctionCaller.OnAction();
		J7.Settle();
		Assert.Equal("Newspaper", Showing(menus));
		// Trim drops any spacing around the text before the comparison.
		Assert.Equal(Translator.GetText("#News03"), news.newspaperText.text.Trim());

		news.buttonFunctionCaller.OnAction();
		J7.Settle();
		Assert.Equal("Roster", Showing(menus));
		AssertNoScriptErrors();
	}

	// Missions with a top ten and the stage each shows; any other mission shows none.
	[Theory]
	[InlineData(7, 1)]
	[InlineData(15, 2)]
	[InlineData(110, 14)]
	[InlineData(237, 32)]
	[InlineData(8, 0)]
	public void TopTenStageTable(int mission, int stage)
	{
		// Only MissionUpto is set. CheckTop10 must return the stage and also leave it in
		// CurrentTop10Stage. Mission 8 is not in the table and gives 0.
		SaveLoadData.currentSaveData = new SaveAccount { MissionUpto = mission };
		Assert.Equal(stage, Top10Pilots.CheckTop10());
		Assert.Equal(stage, Top10Pilots.CurrentTop10Stage);
	}
}
