// Job 18: medals. PC: the "MedalScene" (MedalGet, MedalSwitch); mobile: the medal page
// (MedalScreenHandle with its MedalHandHandler).
using UnityEngine;
using Xunit;

/// <summary>
/// Covers the medal step after a mission on two paths: the PC scene and the mobile page. On both
/// paths the awarded medal type must read 0 once the next screen opens.
/// </summary>
public class Job18MedalTests : GameTest
{
	// The medal a strafing run's end awards, through the end screen and the casualties.
	[Fact]
	public void MedalSceneShowsTheMedalResetsTheTypeAndGoesToTheRoster()
	{
		// Sets up slot 6 and gives its first character a medal-earning record. It then runs the
		// strafing end and walks the casualties screens until MedalScene is the loaded level.
		Job15to17AfterMissionTests.NewSlot(6);
		Job15to17AfterMissionTests.EarnsAMedal(SaveLoadData.currentSaveData.characters[0]);
		Job15to17AfterMissionTests.Strafed(2, false);
		Job15to17AfterMissionTests.ThroughCasualtiesTo("MedalScene");
		// The scene's components are built by hand, and their inspector fields are filled in
		// before any frame runs.
		MedalGet medal = Make<MedalGet>();
		medal.militaryCrossText = "Military Cross";
		medal.medalNameText = J7.Text();
		// With a one-second timer, the first half-second frame leaves the scene in place. The next
		// two frames, 1.5 seconds in all, pass the timer and load the roster.
		medal.TimerTillDone = 1f;
		MedalSwitch image = Make<MedalSwitch>();
		// The renderer gives MedalSwitch a material, and the check on mainTexture reads that
		// material.
		image.gameObject.AddComponent<Renderer>();
		image.MillCross = new Texture2D();

		Frames(1, 0.5f);
		Assert.Equal("Military Cross", medal.medalNameText.text);
		Assert.Same(image.MillCross, image.renderer.material.mainTexture);
		Assert.NotEqual("RosterMenu", Application.loadedLevelName);

		Frames(2, 0.5f);
		Assert.Equal("RosterMenu", Application.loadedLevelName);
		// Leaving the scene must put the static medal type back to 0.
		Assert.Equal(0, MedalGet.MedalGotType);
		AssertNoScriptErrors();
	}

	// The flight log of a strafing run that earns a medal, the medal page, then the top ten on its
	// mission, else the newspaper on its mission, else the roster.
	[Theory]
	[InlineData(7, "Top Ten")]
	[InlineData(5, "Newspaper")]
	[InlineData(3, "Roster")]
	public void MedalPageShowsTheMedalThenOpensTheNextPage(int mission, string next)
	{
		Boot();
		J7.Slot(mission - 1, 0);
		Job15to17AfterMissionTests.EarnsAMedal(SaveLoadData.currentSaveData.characters[0]);
		SaveLoadData.SaveCurrentData();
		Job15to17AfterMissionTests.Strafed(2, false);
		FlightLogMenuHandle log = J7.Page<FlightLogMenuHandle>("Flight Log");
		// The continue action finds the medal page by the name "Medal", so that name must match
		// the page registered below.
		FlightLogContinueAction logNext = new GameObject("LogNext").AddComponent<FlightLogContinueAction>();
		logNext.flightLogHandler = log;
		logNext.medalMenuName = "Medal";
		MedalHandHandler hand = Make<MedalHandHandler>();
		hand.militaryCrossText = "Military Cross";
		hand.medalNameText = J7.Text();
		hand.handTarget = new GameObject("Hand").transform;
		hand.startPoint = new GameObject("Start").transform;
		hand.endPoint = new GameObject("End").transform;
		hand.handMovementTime = 0.5f;

		// The three cases differ only in the mission. Mission 7 is in the top ten's list, mission
		// 5 is in the newspaper's numbers, and mission 3 is in neither, so the roster opens.
		MedalScreenHandle medalPage = J7.Page<MedalScreenHandle>("Medal");
		Top10Handle topTen = J7.Page<Top10Handle>("Top Ten");
		topTen.missionsToShowTop10.Add(7);
		NewspaperMenuHandle news = J7.Page<NewspaperMenuHandle>("Newspaper");
		news.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 5 } };
		MobileMenuHandle roster = J7.Page<MobileMenuHandle>("Roster");
		// Every page is registered with one manager, and the continue action and the medal page
		// share it. The page opened later is then read back from that manager.
		MobileMenuManager menus = J7.Pages(log, medalPage, topTen, news, roster);
		logNext.menuManager = menus;
		medalPage.medalManager = hand;
		medalPage.menuManager = menus;
		medalPage.topTenHandle = topTen;
		medalPage.newspaperHandle = news;
		medalPage.topTenName = "Top Ten";
		medalPage.newspaperName = "Newspaper";
		medalPage.rosterMenuName = "Roster";
		medalPage.buttonFunctionCaller = J7.Button();

		// Settling before the action lets the pages finish starting. Once the medal page is
		// showing, the hand must be in the PLACING state.
		J7.Settle();
		logNext.OnAction();
		J7.Settle();
		Assert.Equal("Military Cross", hand.medalNameText.text);
		Assert.Equal(CurrntState.PLACING, hand.currntState);

		// The medal page's button picks the next page. It checks the top ten first and the
		// newspaper second, as the cases above trace.
		medalPage.buttonFunctionCaller.OnAction();
		J7.Settle();
		Assert.Equal(next, Showing(menus));
		Assert.Equal(0, MedalGet.MedalGotType);
		AssertNoScriptErrors();
	}
}
