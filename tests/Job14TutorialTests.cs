// Job 14: the tutorials. The menu tutorial (Training with the PC MainMenu; the mobile
// MobileMenuTutorialManager) saves its progress and loads the tutorial mission; in a tutorial
// level InGameTutorial shows its stages in order and each completes on OK.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Job14TutorialTests : GameTest
{
	// Wires every unset scene reference of a component (objects, text, child scripts, unset arrays
	// of them) to a child object of its own, as the scene holds them.
	static T Wire<T>(T component) where T : Component
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type type = f.FieldType;
			object value = f.GetValue(component);
			if (type.IsArray && typeof(Component).IsAssignableFrom(type.GetElementType()) && value == null)
			{
				Array items = Array.CreateInstance(type.GetElementType(), 10);
				for (int i = 0; i < 10; i++) items.SetValue(Part(component, f.Name + i, type.GetElementType()), i);
				f.SetValue(component, items);
			}
			else if ((type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type)) && (value == null || !(bool)(UnityEngine.Object)value))
				f.SetValue(component, type == typeof(GameObject) ? ((Component)Part(component, f.Name, typeof(Transform))).gameObject : Part(component, f.Name, type));
		}
		return component;
	}

	static object Part(Component owner, string name, Type type)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = owner.transform;
		if (type == typeof(Transform)) return go.transform;
		return go.GetComponent(type) ?? go.AddComponent(type);
	}

	static T Wired<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T component = Wire(go.AddComponent<T>());
		go.SetActive(true);
		return component;
	}

	static T Action<T>(MainMenu menu, Action<T> set) where T : BaseAction
	{
		T action = Make<T>();
		typeof(T).GetField("menu").SetValue(action, menu);
		set(action);
		return action;
	}

	static string SlotFile() { return File.ReadAllText(SaveLoadData.SaveDataLocation); }

	// The save menu (after the splash screens set the save folder): new game on the empty slot 0.
	static void NewGame()
	{
		SaveLoadData.SetSaveFolder();
		SaveSlot saveMenu = Wired<SaveSlot>("Save Menu");
		Frames(1);
		saveMenu.LoadItem(0);
		saveMenu.OkNew();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MenuTutorialSavesProgressAndLoadsTheTrainingMission()
	{
		TrainingMissionFromTheMenu();
		AssertNoScriptErrors();
	}

	// A new game's menu tutorial, from adding a pilot to the training mission's dogfight scene.
	static void TrainingMissionFromTheMenu()
	{
		Boot();
		NewGame();
		Training training = Wired<Training>("Training");
		GameObject menuObject = new GameObject("Main Menu");
		menuObject.SetActive(false);
		MainMenu menu = menuObject.AddComponent<MainMenu>();
		menu.TrainingSettup = training;
		menu.MainMenuButtonsReset = new ClickedAction[0];
		menu.NameEnterBox = menu.NameInputField = Make<PilotNameInput>();
		menu.NameInputField.TextObject = menu.PilotNameTypedIn = Make<TextMesh>();
		Wire(menu);
		menuObject.SetActive(true);
		Frames(2);
		Assert.True(Training.TutorialActive);
		Assert.True(training.ClickAddPilot.gameObject.activeSelf);

		Action<FlightSchoolMenu>(menu, a => a.state = FlightSchoolMenu.MenuChoice.Add).OnAction();
		Frames(3);
		Assert.True(training.EnterPilotName.gameObject.activeSelf);
		Host.Type("Trainee");
		Frames(1);
		Action<AddNewPilotMenu>(menu, a => a.state = AddNewPilotMenu.MenuChoice.Continue).OnAction();
		Frames(3);
		Action<AddNewPilotMenu>(menu, a => a.state = AddNewPilotMenu.MenuChoice.Done).OnAction();
		Assert.Contains("<TutorialProgress>1</TutorialProgress>", SlotFile());
		Frames(2);
		Assert.True(training.TrainingPilotClick.gameObject.activeSelf);

		Action<FlightSchoolMenu>(menu, a => a.state = FlightSchoolMenu.MenuChoice.Training).OnAction();
		Frames(3);
		Assert.True(training.TrainingPilotSellect.gameObject.activeSelf);
		Action<PilotsNamesButtons>(menu, a => a.ButtonPlayerID = 0).OnAction();
		Assert.True(ZenraviaScenes.TutorialEngaged);
		Assert.Equal(0, SaveLoadData.currentSaveData.TutorialsComplete);
		Assert.Equal("Loading", Application.loadedLevelName);
		Make<LoadingScript>().LoadingText = new GameObject("Text").AddComponent<TextMesh>();
		Frames(2);
		Assert.Equal("DogfightPrefabTest", Application.loadedLevelName);
	}

	// The training dogfight: flying into a wingman sends the plane down; the screen fades to black
	// and the tutorial's loss screen comes up and stays until a click takes the player on.
	[Fact]
	public void CrashInTheTrainingDogfightShowsTheTutorialLossScreen()
	{
		TrainingMissionFromTheMenu();
		bool training = DogfightController.TutorialMission;
		DogfightController dc = Job10DogfightTests.DogfightScene();
		DogfightController.TutorialMission = training;	// the scene as built is a campaign one; the menu chose training
		// the scene's prefabs, under an inactive holder: the target balloon, the crashing plane
		GameObject assets = new GameObject("Assets");
		assets.SetActive(false);
		dc.BalloonPrefab = Wire(Make<Balloon>()).transform;
		CrashingPlane crashing = Wire(Make<CrashingPlane>());
		crashing.CrashyOverlayScript.FadeInObject = crashing.CrashyOverlayScript.gameObject.AddComponent<MeshRenderer>();
		dc.BalloonPrefab.parent = crashing.transform.parent = assets.transform;
		CorePlayerPlane player = UnityEngine.Object.FindObjectOfType<CorePlayerPlane>();
		player.CrashingPlane = crashing.transform;
		Frames(30);
		Job10DogfightTests.Click();
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);

		SpecificPlaneController wingman = Array.Find(UnityEngine.Object.FindObjectsOfType<SpecificPlaneController>(), p => p.AlliesTrueEnemiesFalse);
		player.SendMessage("OnCollisionEnter", new Collision { collider = wingman.ColliderObject.GetComponent<BoxCollider>() });
		Frames(120);
		Assert.Equal("DogfightPrefabTest", Application.loadedLevelName);
		Assert.Equal(OutputStates.TutorialLoss, DogfightController.OutputState);
		Assert.Equal(Translator.GetText("#TutFail"), DogfightController.OverlayText);
		Job10DogfightTests.Click();
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("ZenraviaScenes", LoadingScript.TargetLVL);
		AssertNoScriptErrors();
	}

	// A stage prefab: its screen (hidden until shown) holds the stage's text.
	static BaseTutorialStage Stage(int number)
	{
		ButtonTutorialStage stage = Make<ButtonTutorialStage>("Stage" + number);
		stage.allowDisplayingScreen = true;
		stage.visibleTutorialRoot = new GameObject("Screen");
		stage.visibleTutorialRoot.transform.parent = stage.transform;
		stage.visibleTutorialRoot.SetActive(false);
		GetTutorialTextOnStart text = new GameObject("Text").AddComponent<GetTutorialTextOnStart>();
		text.transform.parent = stage.visibleTutorialRoot.transform;
		text.tutorialStage = stage;
		text.textID = "#TutStage" + number;
		return stage;
	}

	static TextMesh Shown(InGameTutorial tutorial)
	{
		TextMesh[] texts = tutorial.GetComponentsInChildren<TextMesh>();
		return texts.Length == 1 ? texts[0] : null;
	}

	static void PressOk()
	{
		Host.SetKey(KeyCode.Return, true);
		Frames(2);
		Host.SetKey(KeyCode.Return, false);
		Frames(2);
	}

	[Fact]
	public void TutorialLevelShowsItsStagesInOrderAndEachCompletesOnOk()
	{
		Boot();
		ZenraviaScenes.TutorialEngaged = true;
		GameManager manager = Job13PauseMenuTests.Level();
		TutorialTextManager textManager = Make<TutorialTextManager>();
		textManager.font = new Font();
		GameObject tutorialObject = new GameObject("Tutorial");
		tutorialObject.SetActive(false);
		InGameTutorial tutorial = tutorialObject.AddComponent<InGameTutorial>();
		tutorial.bombStrafeGameManager = manager;
		tutorial.textManager = textManager;
		tutorial.tutorialStages = new BaseTutorialStage[] { Stage(1), Stage(2), Stage(3) };
		// the level's continue prompt, a hidden prefab the pause shows a copy of
		GameObject prompt = new GameObject("Continue");
		prompt.SetActive(false);
		manager.continueObject = prompt.transform;
		tutorialObject.SetActive(true);

		for (int number = 1; number <= 3; number++)
		{
			Frames(2);
			Assert.Equal(GameState.TUTORIAL_PAUSE, manager.gameState);
			Assert.Equal(Translator.GetText("#TutStage" + number), Shown(tutorial).text);
			Assert.NotNull(GameObject.Find("Continue(Clone)"));
			Assert.False(prompt.activeSelf);
			PressOk();
			Assert.Equal(Translator.GetText("#TutStage" + number), Shown(tutorial).text);
			Frames(70);
			PressOk();
		}
		Assert.Null(Shown(tutorial));
		Assert.Null(GameObject.Find("Continue(Clone)"));
		Assert.False(prompt.activeSelf);
		Assert.Equal(GameState.GAME, manager.gameState);
		AssertNoScriptErrors();
	}

	// Mobile: the page's action shows the stage the save has reached and moves the progress on; a
	// stage for another page, or one needing a pilot when there is none, starts over at 0; past
	// the last stage the tutorial is off (-1), also when the screen is opened again after the last
	// stage was shown. Completing a stage gives back what it hid.
	[Theory]
	[InlineData(1, "Flight School", true, "#TutStage2", 2)]
	[InlineData(1, "Roster", true, "#TutStage1", 1)]
	[InlineData(1, "Flight School", false, "#TutStage1", 1)]
	[InlineData(2, "Flight School", true, "", -1)]
	public void MobileTutorialShowsTheSavedStageAndMovesTheProgressOn(int progress, string page, bool pilot, string shown, int saved)
	{
		Boot();
		Application.platform = RuntimePlatform.Android;
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.FetchCurrentData();
		if (pilot) CharRec.CreateNewPilot("Pilot", 5, 5, 5, 5);
		SaveLoadData.currentSaveData.TutorialProgress = progress;
		SaveLoadData.SaveCurrentData();
		SaveLoadData.SaveCurrentData();

		GameObject pilotList = new GameObject("Pilot list");
		MobileMenuTutorialManager manager = Make<MobileMenuTutorialManager>();
		manager.tutorialTextMesh = Make<TextMesh>();
		manager.tutorialTextMesh.gameObject.AddComponent<MeshRenderer>();
		manager.tutorialTextLeft = new GameObject("Left").transform;
		manager.tutorialTextRight = new GameObject("Right").transform;
		manager.tutorialTextRight.position = new Vector3(1000f, 0f, 0f);
		manager.tutorialSteps = new TutorialItem[] {
			new TutorialItem { stageName = "Add", stageIndex = 0, requiredMenuPage = "Flight School", requiresPlayer = false, text = "#TutStage1" },
			new TutorialItem { stageName = "Train", stageIndex = 1, requiredMenuPage = "Flight School", text = "#TutStage2", objectsToHide = new[] { pilotList } } };
		ShowTutorialStageAction action = Make<ShowTutorialStageAction>();
		action.currentMenuPage = page;
		Frames(1);
		action.OnAction();

		Assert.Equal(shown == "" ? "" : " " + Translator.GetText(shown), manager.tutorialTextMesh.text);
		Assert.Contains("<TutorialProgress>" + saved + "</TutorialProgress>", SlotFile());
		if (shown == "#TutStage2")
		{
			Assert.False(pilotList.activeSelf);
			Make<MobiletutorialStageCompleateAction>().OnAction();
			Assert.True(pilotList.activeSelf);
			// the screen opened again, past the last stage: the tutorial is off
			action.OnAction();
			Assert.Contains("<TutorialProgress>-1</TutorialProgress>", SlotFile());
		}
		AssertNoScriptErrors();
	}

	// A dogfight tutorial stage stops time only from play, and gives it back on OK.
	[Theory]
	[InlineData(OutputStates.GamePlaying, true, 0f)]
	[InlineData(OutputStates.Victory, false, 1f)]
	public void DogfightTutorialPauseStopsTimeOnlyInPlay(OutputStates from, bool paused, float timeScale)
	{
		ZenraviaScenes.TutorialEngaged = false;
		GameObject dogfight = new GameObject("Dogfight");
		dogfight.SetActive(false);
		InGameTutorial tutorial = Make<InGameTutorial>();
		tutorial.dogFightGameManager = dogfight.AddComponent<DogfightController>();
		DogfightController.OutputState = from;
		Assert.Equal(paused, tutorial.PauseGame());
		Assert.Equal(timeScale, Time.timeScale);
		Assert.Equal(paused, tutorial.GetGamePaused());
		tutorial.UnpauseGame();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(OutputStates.GamePlaying, DogfightController.OutputState);
	}
}
