// Shared scene set-up for jobs 4, 7 and 8 (save slots, pilot creation, flight school): the
// objects a menu scene wires into its scripts, and a fresh start on a chosen platform.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public abstract class MenuSceneTest : GameTest
{
	// Boots on the given platform, points the save slots at this test's folder, as the splash screens do, and leaves the
	// tutorial at the main menu, as the save menu does.
	protected static void StartOn(RuntimePlatform platform)
	{
		Boot();
		Application.platform = platform;
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.NewGameDifficulty = 1;
		SaveLoadData.NewGameTargets = true;
		GlobalVars.MainMenuState = 0;
		Training.TutorialMenuOpen = MenuOpen.MainMenu;
	}

	protected static string SlotFile(int slot)
	{
		return File.ReadAllText(GetSteamPathManager.GetSavePath() + "SF" + slot + ".xml");
	}

	protected static SaveAccount SavedSlot(int slot)
	{
		using (StringReader text = new StringReader(SlotFile(slot)))
			return (SaveAccount)new System.Xml.Serialization.XmlSerializer(typeof(SaveAccount)).Deserialize(text);
	}

	// A component with every unset Transform, GameObject, TextMesh (and arrays of them, 10 long)
	// given a child object, as the scene wires them.
	protected static T Wired<T>(Transform parent = null) where T : Component
	{
		T c = Make<T>();
		if (parent != null) c.transform.parent = parent;
		Wire(c);
		return c;
	}

	protected static void Wire(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t != typeof(Transform) && t != typeof(GameObject) && t != typeof(TextMesh) && t != typeof(GUITextExp)) continue;
			if (!f.FieldType.IsArray)
			{
				if (f.GetValue(c) as UnityEngine.Object == null) f.SetValue(c, Child(c, f.Name, t));
				continue;
			}
			Array old = (Array)f.GetValue(c);
			if (old != null && old.Length > 0) continue;
			Array items = Array.CreateInstance(t, 10);
			for (int i = 0; i < 10; i++) items.SetValue(Child(c, f.Name + i, t), i);
			f.SetValue(c, items);
		}
	}

	static object Child(Component c, string name, Type t)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = c.transform;
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		Component made = go.AddComponent(t);
		if (made is GUITextExp) ((GUITextExp)made).TextObject = go.AddComponent<TextMesh>();
		return made;
	}

	// A skill slider as the add-pilot page holds it: the bar's action and its slider (0 to 100
	// points), the action told of each change.
	protected static AssignSkillSliderBarAction SkillSlider(int index, MainMenuparent menu, AddPilotHandle handle)
	{
		SliderActionCaller slider = Make<SliderActionCaller>("Slider" + index);
		slider.sliderLeftpoint = new GameObject("Left").transform;
		slider.sliderRightpoint = new GameObject("Right").transform;
		slider.sliderRightpoint.localPosition = new Vector3(1f, 0f, 0f);
		slider.SetSliderValue(0);
		AssignSkillSliderBarAction bar = slider.gameObject.AddComponent<AssignSkillSliderBarAction>();
		bar.slider = slider;
		bar.sliderIndex = index;
		bar.maxNumberOfPoints = 100;
		bar.mainMenu = menu;
		bar.mobileMainMenu = handle;
		slider.onValueChange.Add(bar);
		return bar;
	}

	// The arrow beside a skill bar, pressed: points (of 100) up or down.
	protected static void Step(MainMenuparent menu, AssignSkillSliderBarAction bar, int points)
	{
		IncrementSliderAction arrow = Make<IncrementSliderAction>();
		arrow.slider = bar.slider;
		arrow.inctementAmmount = points / 100f;
		arrow.pointsSlider = true;
		arrow.gameMenu = menu;
		arrow.OnAction();
	}

	// The PC main menu scene: MainMenu with its panels, name field, tutorial and four skill bars.
	protected static MainMenu MainMenuScene()
	{
		MainMenu menu = Make<MainMenu>();
		menu.TrainingSettup = Wired<Training>(menu.transform);
		menu.menuController = Make<ControllerNavigationController>();
		menu.NameInputField = menu.NameEnterBox = Wired<PilotNameInput>(menu.transform);
		menu.MainMenuButtonsReset = new ClickedAction[0];
		menu.originalNumberOfPoints = 200;
		menu.skillSliders = new AssignSkillSliderBarAction[4];
		for (int i = 0; i < 4; i++) menu.skillSliders[i] = SkillSlider(i, menu, null);
		Wire(menu);
		Frames(1);
		return menu;
	}

	protected static void Press(MainMenu menu, FlightSchoolMenu.MenuChoice choice)
	{
		FlightSchoolMenu button = Make<FlightSchoolMenu>();
		button.menu = menu;
		button.state = choice;
		button.OnAction();
	}

	// The PC add-pilot page: Add (each bar starts at 40, 40 points free), type the name,
	// Continue, move the bars by the given steps, Done.
	protected static void AddPilotPc(MainMenu menu, string name, params int[] steps)
	{
		Press(menu, FlightSchoolMenu.MenuChoice.Add);
		Frames(2);
		Host.Type(name);
		Frames(2);
		PressAddPilot(menu, AddNewPilotMenu.MenuChoice.Continue);
		for (int i = 0; i < steps.Length; i++) Step(menu, menu.skillSliders[i], steps[i]);
		Frames(1);
		PressAddPilot(menu, AddNewPilotMenu.MenuChoice.Done);
		Frames(1);
	}

	protected static void PressAddPilot(MainMenu menu, AddNewPilotMenu.MenuChoice choice)
	{
		AddNewPilotMenu button = Make<AddNewPilotMenu>();
		button.menu = menu;
		button.state = choice;
		button.OnAction();
	}
}
