// Job 7: pilot creation. PC: MainMenu's add-pilot page (AddNewPilotMenu, skill bars);
// mobile: AddPilotHandle + CreatePilotAction.
using UnityEngine;
using Xunit;

public class Job07PilotCreationTests : MenuSceneTest
{
	[Fact]
	public void PcNamedPilotWithItsSkillsIsSavedOnceNoPointsAreLeft()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		SaveLoadData.currentSaveSlot = 1;
		MainMenu menu = MainMenuScene();
		Press(menu, FlightSchoolMenu.MenuChoice.Add);
		Frames(2);
		Assert.True(menu.NameInputActive.gameObject.activeSelf);
		// No name typed (a digit is not taken, Return on the empty box): Continue is not offered.
		Host.Type("7\n");
		Frames(2);
		Assert.False(menu.AcceptNamePhysicalButtion.gameObject.activeSelf);
		Host.Type("Roy 7Brownx\b");
		Frames(2);
		Assert.Equal("Roy Brown", menu.NameInputField.TextObject.text);
		Assert.True(menu.AcceptNamePhysicalButtion.gameObject.activeSelf);
		PressAddPilot(menu, AddNewPilotMenu.MenuChoice.Continue);
		Frames(1);
		Assert.Equal("Points left: 40", menu.PointsRemainingText.text);
		Assert.False(menu.DoneAddPilotButtionPhysical.gameObject.activeSelf);

		Step(menu, menu.skillSliders[0], 30);
		Step(menu, menu.skillSliders[1], -20);
		Step(menu, menu.skillSliders[2], 30);
		Frames(1);
		Assert.Equal("No points left", menu.PointsRemainingText.text);
		Assert.True(menu.DoneAddPilotButtionPhysical.gameObject.activeSelf);
		PressAddPilot(menu, AddNewPilotMenu.MenuChoice.Done);
		Frames(1);

		Character pilot = Assert.Single(SavedSlot(1).characters);
		Assert.Equal("Roy Brown", pilot.name);
		Assert.Equal(new[] { 70, 20, 70, 40 }, pilot.skills);
		Assert.Equal("  Roy Brown", menu.NamesArray[0].TextString);
		AssertNoScriptErrors();
	}

	[Fact]
	public void MobileNamedPilotWithItsSkillsIsSavedOnceNoPointsAreLeft()
	{
		StartOn(RuntimePlatform.Android);
		MobileMenuManager manager = Make<MobileMenuManager>();
		AddPilotHandle page = Wired<AddPilotHandle>();
		page.menuName = MobileMenuManager.loadMenu = "Add Pilot";
		page.pointsText = "#Points";
		page.defaultName = "";
		page.sliderStartPoints = 0;
		page.originalNumberOfPoints = 100;
		page.skillSliders = new AssignSkillSliderBarAction[4];
		for (int i = 0; i < 4; i++) page.skillSliders[i] = SkillSlider(i, null, page);
		manager.menuHandlers.Add(page);
		CreatePilotAction create = page.createPilotButton.AddComponent<CreatePilotAction>();
		create.addPilotHandle = page;
		Frames(40);
		Assert.Equal("Points left:  100", page.pointsTextMesh.text);

		// The device keyboard: closed with no name, Continue stays hidden; a long name is cut to 10.
		MobileShowKeyboardAction nameBox = Make<MobileShowKeyboardAction>();
		nameBox.addPilotHandle = page;
		nameBox.OnAction();
		Frames(1);
		Assert.False(page.continueButton.activeSelf);
		page.keyboard.done = true;
		Frames(1);
		Assert.False(page.continueButton.activeSelf);
		nameBox.OnAction();
		page.keyboard.text = "Lily Ashworth";
		page.keyboard.done = true;
		Frames(1);
		Assert.Equal("Lily Ashwo", page.playerName.text);
		Assert.True(page.continueButton.activeSelf);
		for (int i = 0; i < 4; i++) Step(null, page.skillSliders[i], 40 - 10 * i);
		Assert.Equal("Points left:  0", page.pointsTextMesh.text);
		Assert.True(page.createPilotButton.activeSelf);
		create.OnAction();

		Character pilot = Assert.Single(SavedSlot(0).characters);
		Assert.Equal("Lily Ashwo", pilot.name);
		Assert.Equal(new[] { 40, 30, 20, 10 }, pilot.skills);

		// Back to the flight school and Add Pilot again: the name is reset, so Continue is hidden.
		MobileMenuHandle school = Wired<MobileMenuHandle>();
		school.menuName = "Flight School";
		manager.menuHandlers.Add(school);
		ChangeMobileMenuAction change = Make<ChangeMobileMenuAction>();
		foreach (string menu in new[] { "Flight School", "Add Pilot" })
		{
			change.menuName = menu;
			change.OnAction();
			Frames(80);
		}
		Assert.Equal("", page.playerName.text);
		Assert.False(page.continueButton.activeSelf);
		AssertNoScriptErrors();
	}

	// MainMenuparent keeps the skill points within originalNumberOfPoints: a bar moved past the
	// budget is pulled back by the overshoot, the arrows add nothing once no points are free,
	// and the +/- skill buttons never take a skill below 0 or spend a point not there.
	[Fact]
	public void SkillPointsNeverGoPastTheBudget()
	{
		MainMenuparent menu = Make<MainMenuparent>();
		menu.originalNumberOfPoints = 100;
		menu.skillSliders = new[] { SkillSlider(0, menu, null), SkillSlider(1, menu, null) };
		Step(menu, menu.skillSliders[0], 60);
		Step(menu, menu.skillSliders[1], 70);
		Assert.Equal(60, menu.skillSliders[0].currentNumberOfPoints);
		Assert.Equal(40, menu.skillSliders[1].currentNumberOfPoints);
		Assert.Equal(0, menu.FreePoints);
		Step(menu, menu.skillSliders[0], 10);
		Assert.Equal(60, menu.skillSliders[0].currentNumberOfPoints);
		Step(menu, menu.skillSliders[1], -30);
		Assert.Equal(30, menu.FreePoints);

		menu.FreePoints = 2;
		menu.SkillButtonPressed(false, 0);
		for (int i = 0; i < 3; i++) menu.SkillButtonPressed(true, 3);
		Assert.Equal(new[] { 0, 0, 0, 2, 0 }, new[] { menu.Points1, menu.Points2, menu.Points3, menu.Points4, menu.FreePoints });
	}
}
