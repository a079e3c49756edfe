// Job 4: save slots, new game, load, delete. PC: SaveSlot + SaveMenuAction; mobile:
// SaveManagerHandle + SaveSlotItem on the mobile menu.
using System.IO;
using UnityEngine;
using Xunit;
using Task = SaveMenuAction.SaveMenuTasks;

public class Job04SaveSlotTests : MenuSceneTest
{
	/// <summary>
	/// One frame runs after the menu is built so its start-up work is done before a test reads the
	/// slot labels.
	/// </summary>
	static SaveSlot SaveMenuScene()
	{
		SaveSlot menu = Wired<SaveSlot>();
		Frames(1);
		return menu;
	}

	/// <summary>
	/// Each click uses a fresh SaveMenuAction, and slotifTrue carries a zero-based slot index, so
	/// index 2 appears as slot 3 in the labels.
	/// </summary>
	static void Click(SaveSlot menu, Task task, int slot = 0)
	{
		SaveMenuAction button = Make<SaveMenuAction>();
		button.MenuTarg = menu;
		button.saveMenuTask = task;
		button.slotifTrue = slot;
		button.OnAction();
		Frames(1);
	}

	static string FirstRosterName()
	{
		// BaseRoster is a single '|'-separated text resource; the first name in it is expected in
		// every new slot's roster.
		return ((TextAsset)Resources.Load("BaseRoster")).text.Split('|')[0];
	}

	[Fact]
	public void PcNewGameIsWrittenByTheMainMenuThenLoadedAndDeleted()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		SaveSlot slots = SaveMenuScene();
		Assert.Equal("New Game", slots.SlotText[2].text);
		Assert.False(slots.HideDeleteBrns[2].gameObject.activeSelf);

		// Load on an empty slot opens the new-game panel and does not leave the level; one
		// DiffRight from the default gives Hard, which is saved as Difficulty 2.
		Click(slots, Task.Load, 2);
		Assert.True(slots.NewGame.gameObject.activeSelf);
		Click(slots, Task.DiffRight);
		Assert.Equal("Hard", slots.DifficutlyText.text);
		Click(slots, Task.Target);
		Assert.False(slots.TickBox.gameObject.activeSelf);
		// OkNew only moves to MainMenu; the slot's file is checked after a pilot is added there.
		Click(slots, Task.OkNew);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		AddPilotPc(MainMenuScene(), "Ada", 40);
		string file = SlotFile(2);
		Assert.Contains("<name>Ada</name>", file);
		Assert.Contains("<Difficulty>2</Difficulty>", file);
		Assert.Contains("<lowestDifficulty>2</lowestDifficulty>", file);
		Assert.Contains("<Targets>false</Targets>", file);
		Assert.Contains("<string>" + FirstRosterName() + "</string>", file);

		Application.LoadLevel("SaveMenu");
		slots = SaveMenuScene();
		// A used slot's label starts with its one-based number and goes on with the date and
		// progress, so only the prefix is compared.
		Assert.StartsWith("Save slot - 3 - ", slots.SlotText[2].text);
		Assert.True(slots.HideDeleteBrns[2].gameObject.activeSelf);
		Click(slots, Task.Load, 2);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(2, SaveLoadData.currentSaveSlot);

		// Deleting an empty slot (the player's slip) leaves it as it was; then slot 3 goes.
		foreach (int slot in new[] { 0, 2 })
		{
			// Each delete runs on a newly loaded SaveMenu, and DeleteYes is expected to reload
			// SaveMenu, so index 0 (empty) and index 2 go through the same steps.
			Application.LoadLevel("SaveMenu");
			slots = SaveMenuScene();
			Click(slots, Task.Delete, slot);
			Assert.True(slots.DeleteMenu.gameObject.activeSelf);
			Click(slots, Task.DeleteYes);
			Assert.Equal("SaveMenu", Application.loadedLevelName);
		}
		slots = SaveMenuScene();
		Assert.Equal("New Game", slots.SlotText[0].text);
		Assert.Equal("New Game", slots.SlotText[2].text);
		// The cleared slot reads back as empty text.
		Assert.Equal("", SlotFile(2));
		AssertNoScriptErrors();
	}

	// The mobile save page: a row prefab per slot (name, delete button, select and delete
	// actions), the new-game and delete-confirm panels with their yes/no callbacks.
	[Fact]
	public void MobileNewGameIsWrittenLoadedAndDeleted()
	{
		StartOn(RuntimePlatform.Android);
		MobileMenuManager manager = Make<MobileMenuManager>();
		SaveManagerHandle saves = Wired<SaveManagerHandle>();
		// The static loadMenu is set to this page's name so the manager opens the save page first.
		saves.menuName = MobileMenuManager.loadMenu = "Save Menu";
		saves.menuManager = manager;
		saves.easyHashTag = "#Diff1";
		saves.mediumHashTag = "#Diff2";
		saves.hardHashTag = "#Diff3";
		saves.harderCallback = Make<DelegateCallerAction>();
		saves.deleteYesNoCallBack = Make<MobileYesNoCallBack>();
		saves.newGameYesNoCallBack = Make<MobileYesNoCallBack>();
		saves.targetsEnabledTick.transform.parent = saves.newGameRoot.transform;
		SaveSlotItem row = Wired<SaveSlotItem>();
		row.gameObject.AddComponent<MobileSetlectSaveSlotAction>().thisSlotItem = row;
		row.gameObject.AddComponent<MobileDeleteSaveSlotAction>().thisSlotItem = row;
		// The wired row becomes the prefab the page copies once per slot; the rows found later are
		// those copies.
		saves.saveSlotItemPrefab = row.gameObject;
		FlightSchoolHandle school = Wired<FlightSchoolHandle>();
		school.menuName = "Flight School";
		manager.menuHandlers.Add(saves);
		manager.menuHandlers.Add(school);
		// Forty frames at the default 1/30 s is about 1.3 s of game time, given before any row is
		// read.
		Frames(40);

		SaveSlotItem[] rows = saves.saveSlotListRoot.GetComponentsInChildren<SaveSlotItem>(true);
		// rows[3] is slot 4, the one this test fills; at first it reads New Game and its delete
		// button is hidden.
		Assert.Equal("New Game", rows[3].slotNameText.text);
		Assert.False(rows[3].deleteButton.activeSelf);
		rows[3].GetComponent<MobileSetlectSaveSlotAction>().OnAction();
		Assert.True(saves.newGameRoot.activeSelf);
		// One harder step from the default gives Hard, which the file shows as Difficulty 2.
		saves.harderCallback.OnAction();
		Assert.Equal("Hard", saves.difficultyText.text);
		// This switches the targets tick on, and the file then shows Targets true.
		SetEnabledAction tick = Make<SetEnabledAction>();
		tick.target = saves.targetsEnabledTick;
		tick.toggleEnabled = true;
		tick.OnAction();
		// No frame runs between the yes answer and the read, so the answer is expected to write
		// slot 3's file at once.
		Answer(saves.newGameYesNoCallBack, true);
		string file = SlotFile(3);
		Assert.Contains("<Difficulty>2</Difficulty>", file);
		Assert.Contains("<Targets>true</Targets>", file);
		Assert.Contains("<string>" + FirstRosterName() + "</string>", file);
		// Seventy frames, about 2.3 s, after which the flight school page should be showing.
		Frames(70);
		Assert.True(school.rootObject.activeSelf);

		Assert.True(manager.ChangeMenu("Save Menu"));
		Frames(70);
		rows = saves.saveSlotListRoot.GetComponentsInChildren<SaveSlotItem>(true);
		Assert.StartsWith("Save slot - 4 - ", rows[3].slotNameText.text);
		// The slot is set to 0 first so the test can see that selecting the row changes it to 3.
		SaveLoadData.currentSaveSlot = 0;
		rows[3].GetComponent<MobileSetlectSaveSlotAction>().OnAction();
		Assert.Equal(3, SaveLoadData.currentSaveSlot);
		Assert.Equal(2, SaveLoadData.currentSaveData.Difficulty);
		Frames(70);
		Assert.True(school.rootObject.activeSelf);

		Assert.True(manager.ChangeMenu("Save Menu"));
		Frames(70);
		// Index 0 is empty, so deleting it must leave it unchanged; index 3 is then removed, and
		// the rows are looked up again on each pass.
		foreach (int slot in new[] { 0, 3 })
		{
			rows = saves.saveSlotListRoot.GetComponentsInChildren<SaveSlotItem>(true);
			rows[slot].GetComponent<MobileDeleteSaveSlotAction>().OnAction();
			Assert.True(saves.confirmDeleteRoot.activeSelf);
			Answer(saves.deleteYesNoCallBack, true);
			Frames(1);
		}
		rows = saves.saveSlotListRoot.GetComponentsInChildren<SaveSlotItem>(true);
		// There are still five rows after the deletes, one for each slot.
		Assert.Equal(5, rows.Length);
		Assert.Equal("New Game", rows[3].slotNameText.text);
		Assert.Equal("", SlotFile(3));
		AssertNoScriptErrors();
	}

	static void Answer(MobileYesNoCallBack box, bool yes)
	{
		MobileYesNoCallBackAction button = Make<MobileYesNoCallBackAction>();
		button.callBackManager = box;
		button.isYesButton = yes;
		button.OnAction();
	}

	static string SlotPath(string name, int slot)
	{
		// A slot file is the save path, a prefix and the slot index, for example SF2.xml for index
		// 2; SFRVT is the backup prefix used below.
		return GetSteamPathManager.GetSavePath() + name + slot + ".xml";
	}

	static void WriteSlot(int slot, SaveAccount save)
	{
		SaveLoadData.Serialize(SlotPath("SF", slot), save, typeof(SaveAccount));
	}

	// CheckForUsedSlot: a readable slot is labelled with its number, date and progress out of
	// 247 missions and marked used; an empty or unreadable file is "New Game" and unused.
	[Fact]
	public void SlotLabelsAndStatus()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		// 123 of 247 missions is 0.49797, shown as 49.8%; index 1 is labelled slot 2.
		WriteSlot(1, new SaveAccount { MissionUpto = 123, LastSaveDate = "1/2/1917" });
		// Slot index 3 gets a truncated XML file, which must read as New Game and unused.
		File.WriteAllText(SlotPath("SF", 3), "<SaveAccountCollection><MissionUpto>x");
		string[] labels = SaveLoadData.CheckForUsedSlot();
		Assert.Equal(new[] { "New Game", "Save slot - 2 - 1/2/1917 - 49.8%", "New Game", "New Game", "New Game" }, labels);
		Assert.Equal(new[] { false, true, false, false, false }, SaveLoadData.SlotStatus);
	}

	// ClearSaveSlot empties the slot and removes its backup, and touches no other slot.
	[Fact]
	public void ClearingASlotEmptiesItAndDropsItsBackup()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		WriteSlot(1, new SaveAccount());
		WriteSlot(2, new SaveAccount());
		// The slot's file is copied to its backup name so the test can see that clearing deletes
		// the backup.
		File.Copy(SlotPath("SF", 2), SlotPath("SFRVT", 2));
		SaveLoadData.ClearSaveSlot(2);
		Assert.Equal("", SlotFile(2));
		Assert.False(File.Exists(SlotPath("SFRVT", 2)));
		Assert.NotEqual("", SlotFile(1));
	}

	// The first save of a slot (here the one a new pilot makes) writes the account in memory
	// with the new-game settings and every BaseRoster name; a later save adds the names again
	// only once 10 or fewer are left.
	[Fact]
	public void FirstSaveWritesTheNewGameSettingsAndTheRosterNames()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		int names = ((TextAsset)Resources.Load("BaseRoster")).text.Split('|').Length;
		SaveLoadData.currentSaveSlot = 4;
		// The new-game settings are set before FetchCurrentData, and the save that CreateNewPilot
		// makes writes them.
		SaveLoadData.NewGameDifficulty = 0;
		SaveLoadData.NewGameTargets = false;
		SaveLoadData.FetchCurrentData();
		CharRec.CreateNewPilot("Ada", 5, 5, 5, 5);
		SaveAccount saved = SavedSlot(4);
		Assert.Equal(0, saved.Difficulty);
		Assert.False(saved.Targets);
		Assert.Equal(names, saved.AvaliableTeamNames.Count);
		Assert.Equal("Ada", Assert.Single(saved.characters).name);

		// A second save keeps the count unchanged; cutting the list down to exactly 10 then makes
		// the next save add the full roster, giving 10 + names.
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
		Assert.Equal(names, SavedSlot(4).AvaliableTeamNames.Count);
		SaveLoadData.currentSaveData.AvaliableTeamNames.RemoveRange(0, names - 10);
		SaveLoadData.SaveCurrentData();
		Assert.Equal(10 + names, SavedSlot(4).AvaliableTeamNames.Count);
	}

	// The new-game difficulty steps round: Easy left to Hard, Hard right to Easy (PC and mobile).
	[Fact]
	public void DifficultyWrapsRound()
	{
		StartOn(RuntimePlatform.WindowsPlayer);
		SaveSlot pc = SaveMenuScene();
		// With 0 as Easy, DiffLeft wraps it to 2 (Hard), and DiffRight from 2 wraps back to 0.
		pc.NewDifficulty = 0;
		Click(pc, Task.DiffLeft);
		Assert.Equal(2, pc.NewDifficulty);
		Assert.Equal("Hard", pc.DifficutlyText.text);
		Click(pc, Task.DiffRight);
		Assert.Equal("Easy", pc.DifficutlyText.text);

		SaveManagerHandle mobile = Wired<SaveManagerHandle>();
		mobile.easyHashTag = "#Diff1";
		mobile.hardHashTag = "#Diff3";
		mobile.harderCallback = Make<DelegateCallerAction>();
		mobile.easierCallback = Make<DelegateCallerAction>();
		// With no row prefab, only the difficulty controls are used here.
		mobile.saveSlotItemPrefab = null;
		mobile.StartMenu();
		// Two easier steps from the default go 1 to 0 to 2, which is Hard, and one harder step
		// from 2 wraps to Easy.
		mobile.easierCallback.OnAction();
		mobile.easierCallback.OnAction();
		Assert.Equal("Hard", mobile.difficultyText.text);
		mobile.harderCallback.OnAction();
		Assert.Equal("Easy", mobile.difficultyText.text);
	}
}
