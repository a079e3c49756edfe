/*
 * Drives the save-slot menu: Start labels each slot from SaveLoadData and hides delete buttons on
 * empty slots, and every frame Update shows the main, delete-confirm or new-game panel according
 * to TaskState. Picking a used slot selects it and loads a menu scene; picking an empty one opens
 * the new-game panel, where difficulty and targets are chosen before OkNew hands them to
 * SaveLoadData. Both delete answers reload this scene, which resets the state.
 */
using UnityEngine;

[System.Serializable]
public class SaveSlot : MonoBehaviour
{
	/// <summary>
	/// Nether, Load and Delete all show the main panel; Starting shows the new-game panel and
	/// Deleting the confirm panel.
	/// </summary>
	public enum TaskStates {Nether, Load, Delete, Starting, Deleting};
	
	/// <summary>
	/// Read in Start: when false, the back button is hidden.
	/// </summary>
	public static bool FromOptionsMenu = false;
	
	public TaskStates TaskState = TaskStates.Nether;
	
	public Transform[] HideDeleteBrns;
	
	
	public Transform HidePlane;
	public Transform BackButton;
	
	public TextMesh[] SlotText;
	public TextMesh difficultyText;
	
	public Transform MainMenu;
	public Transform DeleteMenu;
	public Transform NewGame;
	public int SellectedDeleteItem;
	
	public static int previousSaveSlot;
	public string LevelLoading = "";
	
	public int NewSlot;
	public int NewDifficulty = 1;
	public bool NewTargets = true;
	public TextMesh DifficutlyText;
	
	public Transform TickBox;
	
	public void Start()
	{
		// Matches the default NewDifficulty of 1.
		difficultyText.text = Translator.GetText("#Diff2");
		if(FromOptionsMenu == false)
		{
			BackButton.gameObject.SetActive(false);
		}
		Training.TutorialMenuOpen = MenuOpen.MainMenu;
		//check save slots. if not, thingy
		
		string[] HaveSLotsBeenUsed = SaveLoadData.CheckForUsedSlot();
		
		// SlotText and HideDeleteBrns must be at least as long as the slot list; the exact string
		// "New Game" marks an empty slot.
		for(int i=0;i<HaveSLotsBeenUsed.Length;i++)
		{
			SlotText[i].text = HaveSLotsBeenUsed[i];
			print(HaveSLotsBeenUsed[i]);
			HideDeleteBrns[i].gameObject.SetActive(true);
			if(HaveSLotsBeenUsed[i] == "New Game")
			{
				SlotText[i].text = Translator.GetText("#NewGame");
				HideDeleteBrns[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void BackBtn()
	{
		print(previousSaveSlot);
		LoadItem(previousSaveSlot);
	}
	
	public void Update()
	{
		// Deferred load: once LoadItem sets a scene name, every frame requests it until the scene
		// changes.
		if(LevelLoading != "")
			Application.LoadLevel(LevelLoading);
		
		if(TaskState == TaskStates.Starting)
		{
			this.MainMenu.gameObject.SetActive(false);
			DeleteMenu.gameObject.SetActive(false);
			NewGame.gameObject.SetActive(true);
		} else {
			if(TaskState == TaskStates.Deleting)
			{
				this.MainMenu.gameObject.SetActive(false);
				DeleteMenu.gameObject.SetActive(true);
				NewGame.gameObject.SetActive(false);
			} else {
				this.MainMenu.gameObject.SetActive(true);
				DeleteMenu.gameObject.SetActive(false);
				NewGame.gameObject.SetActive(false);
			}
		}
	}
	
	public void LoadItem(int LoadItem)
	{
		bool IsTrue = true;
		
		// A used slot becomes the current one; an unused slot opens the new-game panel for that
		// slot instead.
		if(SaveLoadData.SlotStatus[LoadItem] == IsTrue)
		{
			SaveLoadData.currentSaveSlot = LoadItem;
			
			if(GlobalVars.BuildDevice() == buildDevices.Mobile)
				LevelLoading = "Mobile Menu";
			else
				LevelLoading = "MainMenu";
		} else {
			TaskState = TaskStates.Starting;
			NewSlot = LoadItem;
		}
	}
	
	public void DeleteItem(int LoadItem)
	{
		SellectedDeleteItem = LoadItem;
		
		TaskState = TaskStates.Deleting;
	}
	
	public void DeleteYes()
	{
		SaveLoadData.ClearSaveSlot(SellectedDeleteItem);
		Application.LoadLevel("SaveMenu");
	}
	
	public void DeleteNo()
	{
		Application.LoadLevel("SaveMenu");	
	}
	
	public void SetDeleteMode()
	{
		TaskState = TaskStates.Delete;
		
	}
	
	public void DifficultyLeft()
	{
		NewDifficulty -= 1;
		// Cycles 0, 1, 2 with wrap: left from 0 gives 2, right from 2 gives 0; each value maps to
		// one of three difficulty texts.
		if(NewDifficulty < 0)
			NewDifficulty = 2;
		
		if(NewDifficulty == 0)
			DifficutlyText.text = Translator.GetText("#Diff1");
		else if(NewDifficulty == 1)
			DifficutlyText.text = Translator.GetText("#Diff2");
		else
			DifficutlyText.text = Translator.GetText("#Diff3");
	}
	
	public void DifficultyRight()
	{
		NewDifficulty += 1;
		if(NewDifficulty > 2)
			NewDifficulty = 0;
		
		if(NewDifficulty == 0)
			DifficutlyText.text = Translator.GetText("#Diff1");
		else if(NewDifficulty == 1)
			DifficutlyText.text = Translator.GetText("#Diff2");
		else
			DifficutlyText.text = Translator.GetText("#Diff3");
	}
	
	public void TargetBtn()
	{
		bool TargetBool = true;
		NewTargets = !NewTargets;
		if(NewTargets == TargetBool)
			TickBox.gameObject.SetActive(true);
		else
			TickBox.gameObject.SetActive(false);
	}
	
	public void CancelNew()
	{
		Application.LoadLevel("SaveMenu");
	}
	
	public void OkNew()
	{
		GlobalVars.MainMenuState = 0;
		// These static values carry the new game's slot and options into the menu scene loaded
		// next.
		SaveLoadData.currentSaveSlot = NewSlot;
		SaveLoadData.NewGameDifficulty = NewDifficulty;
		SaveLoadData.NewGameTargets = NewTargets;
		
		if(GlobalVars.BuildDevice() == buildDevices.Mobile)
			Application.LoadLevel("Mobile Menu");
		else if(GlobalVars.BuildDevice() == buildDevices.Tablet)
			Application.LoadLevel("MainMenu");
		else
			Application.LoadLevel("MainMenu");
	}
	
	
	public void ClickedSlot(int Slot)
	{
		bool IsTrue = true;
		print(GlobalVars.BuildDevice());
		// Acts only in Load or Delete mode; in Nether mode clicks do nothing. In Load mode it
		// behaves like LoadItem but loads at once rather than through Update.
		if(TaskState == TaskStates.Load)
		{
			//load
			if(SaveLoadData.SlotStatus[Slot] == IsTrue)
			{
				SaveLoadData.currentSaveSlot = Slot;
	
				if(GlobalVars.BuildDevice() != buildDevices.PC)
				{
					if(GlobalVars.BuildDevice() == buildDevices.Mobile)
						Application.LoadLevel("Mobile Menu");
					else
						Application.LoadLevel("MainMenu");
				} else {
					Application.LoadLevel("MainMenu");
				}
			} else {
				TaskState = TaskStates.Starting;
				NewSlot = Slot;
			}
		}
		
		if(TaskState == TaskStates.Delete)
		{
			//Delete item;
			SellectedDeleteItem = Slot;
			TaskState = TaskStates.Deleting;
		}
	}
	
	public void OnGUI()
	{
		
	}
}
