// Job 21: the ending and the credits. PC: the last mission's newspaper into the "End" scene
// (AlternateEndingController), the loading scene, then "Credits" (Credits); the mission-50 stop
// (lvl50Trigg) and its thanks screen (Lvl50ThanksMenu); mobile: the credits page (CreditsHandle
// with CreditsFadeIn).
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Job21EndingCreditsTests : GameTest
{
	static Credits CreditsWithColumns(GameObject on)
	{
		Credits credits = on.AddComponent<Credits>();
		credits.BackersListText = J7.Text("Left");
		credits.BackersListText2 = J7.Text("Right");
		return credits;
	}

	// The Backers lines dealt alternately: the first, third, ... left; the second, fourth, ... right.
	static void AssertColumns(Credits credits)
	{
		string[] lines = (Resources.Load("Backers") as TextAsset).text.Split('\n');
		Assert.True(lines.Length > 2);
		Assert.Equal(string.Concat(lines.Where((l, i) => i % 2 == 0).Select(l => l + "\n")), credits.BackersListText.text);
		Assert.Equal(string.Concat(lines.Where((l, i) => i % 2 == 1).Select(l => l + "\n")), credits.BackersListText2.text);
	}

	// Places t at (x, y), under parent when one is given.
	static Transform At(Transform t, float x, float y, Transform parent = null)
	{
		t.parent = parent;
		t.position = new Vector3(x, y, 0);
		return t;
	}

	[Fact]
	public void LastMissionEndsInTheCreditsWithTheBackersInTwoColumns()
	{
		// The shipped campaign's last mission, from its briefing, won.
		Boot();
		Job09DiaryBriefingTests.NewSave(9);
		Diary.LoadMissionEntry(9);
		Job09DiaryBriefingTests.ContinueIntoMission(Make<MissionBriefing>(), "DogfightPrefabTest");
		Job10DogfightTests.DogfightScene();
		Frames(30);
		Job10DogfightTests.Click();
		foreach (SpecificPlaneController enemy in Job10DogfightTests.EnemyPlanes())
			Job10DogfightTests.ShootDown(enemy, "PC");
		Frames(50);
		Assert.Equal(OutputStates.Victory, DogfightController.OutputState);
		Job10DogfightTests.Click();
		Assert.Equal("Newspaper", Application.loadedLevelName);
		NewsPaperScript paper = Make<NewsPaperScript>();
		paper.TextObject = J7.Text();
		Frames(1);
		Assert.Equal(Translator.GetText("#News07").Replace("*", "\n"), paper.TextObject.text);
		Host.PressButton("");
		Frames(1);
		Assert.Equal("End", Application.loadedLevelName);

		AlternateEndingController ending = Make<AlternateEndingController>();
		ending.targetText = J7.Text();
		Frames(3);
		ControllSettings ok = saveLoadSettings.currentSettingsData.newkeyBindingsPrime[(int)InputRequest.MenuNavOk];
		Host.SetKey(ok.keyIfKey, true);
		Frames(1);
		Host.SetKey(ok.keyIfKey, false);
		Assert.Equal("End", Application.loadedLevelName);
		Frames(3, 0.5f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Make<LoadingScript>().LoadingText = J7.Text();
		Frames(1);
		Assert.Equal("Credits", Application.loadedLevelName);

		Credits credits = CreditsWithColumns(new GameObject("Credits"));
		Frames(20);
		AssertColumns(credits);
		AssertNoScriptErrors();
	}

	// Mission 50 stops the game: the count goes back to 0 and the thanks screen clears the slot.
	[Theory]
	[InlineData(49, false)]
	[InlineData(50, true)]
	public void MissionFiftyStopAndThanksScreen(int mission, bool stop)
	{
		Boot();
		J7.Slot(mission, 0);
		Make<lvl50Trigg>();
		Frames(1);
		Assert.Equal(stop, Application.loadedLevelName == "Thank you for playing");
		Assert.Equal(stop ? 0 : mission, SaveLoadData.currentSaveData.MissionUpto);
		if (!stop) return;

		Make<Lvl50ThanksMenu>();
		Host.PressButton("");
		Frames(1);
		Assert.Equal("Thank you for playing", Application.loadedLevelName);
		Frames(1, 0.5f);
		Host.PressButton("");
		Frames(1);
		Assert.Equal("SaveMenu", Application.loadedLevelName);
		Assert.Equal(0, new FileInfo(SaveLoadData.SaveDataLocation).Length);
		Assert.Equal("New Game", SaveLoadData.CheckForUsedSlot()[0]);
		AssertNoScriptErrors();
	}

	// The last mission's newspaper ends the game: its Done opens the credits page.
	[Fact]
	public void MobileLastNewspaperOpensTheCreditsPage()
	{
		Boot();
		J7.Slot(49, 0);
		NewspaperMenuHandle news = J7.Page<NewspaperMenuHandle>("Newspaper");
		news.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 49, newspaperNumber = 6f, gameOver = true } };
		news.rosterMenuName = "Roster";
		news.endGameMenuName = "Credits";
		news.buttonFunctionCaller = J7.Button();
		CreditsHandle page = J7.Page<CreditsHandle>("Credits");
		CreditsFadeIn fade = Make<CreditsFadeIn>();
		fade.fadeTime = 0.2f;
		fade.memoryWaitTime = 0.2f;
		fade.lovingMemoryObject = new GameObject("In Loving Memory");
		fade.creditsRoot = new GameObject("Credits Root");
		fade.creditsManager = new GameObject("Credits Manager");
		fade.creditsManager.SetActive(false);
		Credits credits = CreditsWithColumns(fade.creditsManager);
		page.creditsManager = fade;
		news.menuManager = J7.Pages(news, J7.Page<MobileMenuHandle>("Roster"), page);
		// The page before asks, as the flight log's continue does.
		Assert.True(news.GetIfNewspaperNext(49));
		J7.Settle();

		news.buttonFunctionCaller.OnAction();
		J7.Settle();
		Assert.Equal("Credits", Showing(news.menuManager));
		Assert.False(fade.lovingMemoryObject.activeSelf);
		Frames(20);
		AssertColumns(credits);
		AssertNoScriptErrors();
	}

	// The credits page, away from the world's origin, scrolls itself up until its last line is
	// at the bottom of the view, then its end action fades into the menu scene, once.
	[Fact]
	public void MobileCreditsScrollToTheirLastLineThenLoadTheMenuScene()
	{
		Boot();
		CreditsHandle page = J7.Page<CreditsHandle>("Credits");
		CreditsFadeIn fade = page.creditsManager = Make<CreditsFadeIn>();
		fade.fadeTime = fade.memoryWaitTime = 0.2f;
		fade.lovingMemoryObject = new GameObject("In Loving Memory");
		fade.creditsRoot = new GameObject("Credits Root");
		fade.creditsManager = new GameObject("Credits Manager");
		fade.creditsManager.SetActive(false);
		Credits credits = CreditsWithColumns(fade.creditsManager);
		ScrollerActionCaller scroller = credits.scrollerAction = fade.creditsManager.AddComponent<ScrollerActionCaller>();
		scroller.autoScrollY = true;
		scroller.scrollCamera = Make<Camera>();
		scroller.target = fade.creditsRoot.transform;
		// The view spans y 45 to 55: the columns start at its top, the last line far below it.
		scroller.ScrollAreaTopRight = At(new GameObject("View Top Right").transform, 5, 55);
		scroller.ScrollAreaBottomLeft = At(new GameObject("View Bottom Left").transform, -5, 45);
		At(credits.BackersListText.transform, -2, 54.5f, scroller.target);
		At(credits.BackersListText2.transform, 2, 54.5f, scroller.target);
		Transform last = At(J7.Text("The End").transform, 0, 20.5f, scroller.target);
		MobileMenuChangeSceneAction end = Make<MobileMenuChangeSceneAction>();
		end.newSceneName = "Mobile Menu";
		end.menuManger = J7.Pages(page);
		scroller.onScrollCompleated.Add(end);

		float lastAt = 0;
		for (int i = 0; i < 300 && Application.loadedLevelName != "Mobile Menu"; i++) { lastAt = last.position.y; Frames(1); }
		Assert.Equal("Mobile Menu", Application.loadedLevelName);
		Assert.Single(Host.Log, l => l == "[level] Mobile Menu");
		Assert.InRange(lastAt, 44.5f, 46.5f);
		AssertNoScriptErrors();
	}
}
