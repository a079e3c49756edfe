// Job 18: medals. PC: the "MedalScene" (MedalGet, MedalSwitch); mobile: the medal page
// (MedalScreenHandle with its MedalHandHandler).
using UnityEngine;
using Xunit;

public class Job18MedalTests : GameTest
{
	[Fact]
	public void MedalSceneShowsTheMedalResetsTheTypeAndGoesToTheRoster()
	{
		Boot();
		MedalGet.MedalGotType = 2;
		MedalGet medal = Make<MedalGet>();
		medal.croixDeGuerreText = "Croix de Guerre";
		medal.medalNameText = J7.Text();
		medal.TimerTillDone = 1f;
		MedalSwitch image = Make<MedalSwitch>();
		image.gameObject.AddComponent<Renderer>();
		image.CrosDe = new Texture2D();

		Frames(1, 0.5f);
		Assert.Equal("Croix de Guerre", medal.medalNameText.text);
		Assert.Same(image.CrosDe, image.renderer.material.mainTexture);
		Assert.NotEqual("RosterMenu", Application.loadedLevelName);

		Frames(2, 0.5f);
		Assert.Equal("RosterMenu", Application.loadedLevelName);
		Assert.Equal(0, MedalGet.MedalGotType);
		AssertNoScriptErrors();
	}

	// The page after the medal: the top ten on its mission, else the newspaper on its mission,
	// else the roster.
	[Theory]
	[InlineData(7, "Top Ten")]
	[InlineData(31, "Newspaper")]
	[InlineData(3, "Roster")]
	public void MedalPageShowsTheMedalThenOpensTheNextPage(int mission, string next)
	{
		Boot();
		J7.Slot(mission, 5);
		MedalGet.MedalGotType = 1;
		MedalHandHandler hand = Make<MedalHandHandler>();
		hand.militaryCrossText = "Military Cross";
		hand.medalNameText = J7.Text();
		hand.handTarget = new GameObject("Hand").transform;
		hand.startPoint = new GameObject("Start").transform;
		hand.endPoint = new GameObject("End").transform;
		hand.handMovementTime = 0.5f;

		MedalScreenHandle medalPage = J7.Page<MedalScreenHandle>("Medal");
		Top10Handle topTen = J7.Page<Top10Handle>("Top Ten");
		topTen.missionsToShowTop10.Add(7);
		NewspaperMenuHandle news = J7.Page<NewspaperMenuHandle>("Newspaper");
		news.newspaperNumbers = new[] { new NewspaperMenuHandle.NewspaperNumbers { missionNumber = 31 } };
		MobileMenuHandle roster = J7.Page<MobileMenuHandle>("Roster");
		MobileMenuManager menus = J7.Pages(medalPage, topTen, news, roster);
		medalPage.medalManager = hand;
		medalPage.menuManager = menus;
		medalPage.topTenHandle = topTen;
		medalPage.newspaperHandle = news;
		medalPage.topTenName = "Top Ten";
		medalPage.newspaperName = "Newspaper";
		medalPage.rosterMenuName = "Roster";
		medalPage.buttonFunctionCaller = J7.Button();

		J7.Settle();
		Assert.Equal("Military Cross", hand.medalNameText.text);
		Assert.Equal(CurrntState.PLACING, hand.currntState);

		medalPage.buttonFunctionCaller.OnAction();
		J7.Settle();
		Assert.Equal(next, Showing(menus));
		Assert.Equal(0, MedalGet.MedalGotType);
		AssertNoScriptErrors();
	}
}
