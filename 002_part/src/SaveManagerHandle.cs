/*
 * Drives the save-slot menu. On opening, it rebuilds one item per slot from SaveLoadData, wires
 * the yes/no and difficulty buttons to private handlers, and resets the new-game settings. A slot
 * item calls LoadSlot or RequestSlotDelete with its index, and that index is held in
 * currentTartgetSlot until the delete confirmation or the new-game view finishes. Loading a used
 * slot or confirming a new game moves the menu manager to the flight school menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class SaveManagerHandle : MobileMenuHandle
{
	public MobileMenuManager menuManager;

	public string flightSchoolMenu = "Flight School";

	public Transform saveSlotListRoot;

	public GameObject saveSlotItemPrefab;

	/// <summary>
	/// Vertical step between slot items: each item sits this far below the previous one, giving 0,
	/// -100, -200 with the default.
	/// </summary>
	public float saveSlotHeight = 100f;

	public MobileYesNoCallBack deleteYesNoCallBack;

	public MobileYesNoCallBack newGameYesNoCallBack;

	public GameObject mainViewRoot;

	public GameObject confirmDeleteRoot;

	public GameObject newGameRoot;

	public GameObject targetsEnabledTick;

	public TextMesh difficultyText;

	/// <summary>
	/// Translation keys that SetDifficultyText shows for difficulty 0, 1 and 2 respectively.
	/// </summary>
	public string easyHashTag = string.Empty;

	public string mediumHashTag = string.Empty;

	public string hardHashTag = string.Empty;

	/// <summary>
	/// Difficulty picked for a new game; the step methods wrap it to stay within 0 to 2, and it is
	/// reset to 1 each time the menu opens.
	/// </summary>
	private int currentDifficulty = 1;

	public DelegateCallerAction harderCallback;

	public DelegateCallerAction easierCallback;

	public ScrollerActionCaller sliderManager;

	private List<GameObject> currentSaveSlots = new List<GameObject>();

	/// <summary>
	/// Slot index awaiting a decision. LoadSlot sets it for an empty slot and RequestSlotDelete
	/// sets it for a delete; ConfirmNewGame and ConfirmSaveDelete read it. It is -1 until a slot is
	/// chosen.
	/// </summary>
	private int currentTartgetSlot = -1;

	public override void StartMenu()
	{
		SaveManagerHandle saveManagerHandle =  this;
		base.StartMenu();
		saveManagerHandle.ShowMainView();
		// The list is cleared before it is rebuilt, so reopening the menu doesn't stack a second
		// set of items.
		saveManagerHandle.ClearCurrentSaveSlotlist();
		saveManagerHandle.PopulateCurrentSaveSlots();
		if (deleteYesNoCallBack != null)
		{
			deleteYesNoCallBack.yesCallBack = new Action(ConfirmSaveDelete);
			deleteYesNoCallBack.noCallBack = new Action(CancelSaveDelete);
		}
		if ((UnityEngine.Object)newGameYesNoCallBack != (UnityEngine.Object)null)
		{
			newGameYesNoCallBack.yesCallBack = new Action(ConfirmNewGame);
			newGameYesNoCallBack.noCallBack = new Action(CancelNewGame);
		}
		if ((UnityEngine.Object)harderCallback != (UnityEngine.Object)null)
		{
			harderCallback.functionToCall = new Action(IncreaseDifficulty);
		}
		if ((UnityEngine.Object)easierCallback != (UnityEngine.Object)null)
		{
			easierCallback.functionToCall = new Action(DecreaseDifficulty);
		}
		// Each open starts the new-game form at difficulty 1, shown with the medium label, and
		// with the targets tick off.
		currentDifficulty = 1;
		if ((UnityEngine.Object)targetsEnabledTick != (UnityEngine.Object)null)
		{
			targetsEnabledTick.SetActive(false);
		}
		saveManagerHandle.SetDifficultyText();
	}

	public override void EndMenu()
	{
		SaveManagerHandle saveManagerHandle =  this;
		base.EndMenu();
		saveManagerHandle.ClearCurrentSaveSlotlist();
	}

	/// <summary>
	/// Destroys every spawned slot item and empties the list, then lets the scroller recompute its
	/// bounds and reset its position for the now empty content.
	/// </summary>
	private void ClearCurrentSaveSlotlist()
	{
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(currentSaveSlots);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is GameObject))
			{
				current = RuntimeServices.Coerce(current, typeof(GameObject));
			}
			GameObject gameObject = (GameObject)current;
			if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null)
			{
				UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
				UnityRuntimeServices.Update(enumerator, gameObject);
			}
		}
		currentSaveSlots.Clear();
		if (sliderManager != null)
		{
			sliderManager.CalculateVisualBounds();
			sliderManager.SetScrollPositionFromPercent(1f, true);
		}
	}

	private void PopulateCurrentSaveSlots()
	{
		if ((UnityEngine.Object)saveSlotListRoot == (UnityEngine.Object)null || (UnityEngine.Object)saveSlotItemPrefab == (UnityEngine.Object)null)
		{
			return;
		}
		SaveLoadData.SetSaveFolder();
		// One item is made per returned string, and SlotStatus is read at the same index, so the
		// two arrays are taken to line up entry for entry.
		string[] array = SaveLoadData.CheckForUsedSlot();
		float num = default(float);
		for (int i = 0; i < array.Length; i++)
		{
			GameObject gameObject = ((UnityEngine.Object)UnityEngine.Object.Instantiate((UnityEngine.Object)saveSlotItemPrefab)) as GameObject;
			if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null)
			{
				// Items are parented under saveSlotListRoot and placed at a running y offset that
				// drops by saveSlotHeight after each one.
				gameObject.transform.parent = saveSlotListRoot;
				gameObject.transform.localPosition = new Vector3(0f, num, 0f);
				num -= saveSlotHeight;
				SaveSlotItem saveSlotItem = (((UnityEngine.Object)gameObject.GetComponent<SaveSlotItem>()) as SaveSlotItem);
				if ((UnityEngine.Object)saveSlotItem != (UnityEngine.Object)null && (UnityEngine.Object)saveSlotItem.slotNameText != (UnityEngine.Object)null)
				{
					// An unused slot shows the translated new-game label in place of its string
					// and hides its delete button; a used slot shows its string and a delete
					// button.
					if (!SaveLoadData.SlotStatus[i])
					{
						saveSlotItem.slotNameText.text = Translator.GetText("#NewGame");
					}
					else
					{
						saveSlotItem.slotNameText.text = array[i];
					}
				}
				if ((bool)(UnityEngine.Object)saveSlotItem.deleteButton)
				{
					saveSlotItem.deleteButton.SetActive(SaveLoadData.SlotStatus[i]);
				}
				// The back-reference and index let the item's buttons call LoadSlot and
				// RequestSlotDelete for this slot.
				saveSlotItem.saveManagerHandle = this;
				saveSlotItem.thisSlotIndex = i;
				currentSaveSlots.Add(gameObject);
			}
		}
		if (sliderManager != null)
		{
			sliderManager.CalculateVisualBounds();
			sliderManager.SetScrollPositionFromPercent(1f, true);
		}
	}

	/// <summary>
	/// Out-of-range indices are ignored. A used slot becomes the current save, is loaded and opens
	/// the flight school menu. An empty slot is remembered and the new-game view is shown, where
	/// ConfirmNewGame later uses it.
	/// </summary>
	public virtual void LoadSlot(int slotIndex)
	{
		SaveManagerHandle saveManagerHandle =  this;
		if (slotIndex >= 0 && slotIndex < SaveLoadData.SlotStatus.Length)
		{
			if (SaveLoadData.SlotStatus[slotIndex])
			{
				SaveLoadData.currentSaveSlot = slotIndex;
				SaveLoadData.FetchCurrentData();
				if ((UnityEngine.Object)menuManager != (UnityEngine.Object)null)
				{
					menuManager.ChangeMenu(flightSchoolMenu);
				}
			}
			else
			{
				currentTartgetSlot = slotIndex;
				saveManagerHandle.ShowNewGameView();
			}
		}
	}

	/// <summary>
	/// Clears the slot's save, then rebuilds the list so that slot's label and delete button match
	/// its emptied state.
	/// </summary>
	public virtual void DeleteSlot(int slotIndex)
	{
		SaveManagerHandle saveManagerHandle =  this;
		SaveLoadData.ClearSaveSlot(slotIndex);
		saveManagerHandle.ClearCurrentSaveSlotlist();
		saveManagerHandle.PopulateCurrentSaveSlots();
	}

	/// <summary>
	/// Only records the slot and asks for confirmation; ConfirmSaveDelete does the actual delete
	/// later.
	/// </summary>
	public virtual void RequestSlotDelete(int slotIndex)
	{
		SaveManagerHandle saveManagerHandle =  this;
		currentTartgetSlot = slotIndex;
		saveManagerHandle.ShowDeleteConfirmView();
	}

	private void ConfirmNewGame()
	{
		// A fresh account is built, saved and then read back, so the loaded data matches what was
		// written. The fetch points the save at this slot (the slot list leaves it at the last
		// one), and a first save takes the new-game settings.
		SaveLoadData.currentSaveSlot = currentTartgetSlot;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.Difficulty = SaveLoadData.NewGameDifficulty = currentDifficulty;
		if ((UnityEngine.Object)targetsEnabledTick != (UnityEngine.Object)null)
		{
			// The targets setting comes from whether the tick is active. With no tick assigned,
			// the new account keeps its default Targets and NewGameTargets is left unchanged.
			SaveLoadData.currentSaveData.Targets = SaveLoadData.NewGameTargets = targetsEnabledTick.activeInHierarchy;
		}
		// Tutorial progress starts at 0, and the tutorial is switched on after the menu change
		// below.
		SaveLoadData.currentSaveData.TutorialProgress = 0;
		SaveLoadData.SaveCurrentData();
		SaveLoadData.FetchCurrentData();
		if ((UnityEngine.Object)menuManager != (UnityEngine.Object)null)
		{
			menuManager.ChangeMenu(flightSchoolMenu);
			menuManager.EnableMobileTutorial();
		}
	}

	private void CancelNewGame()
	{
		SaveManagerHandle saveManagerHandle =  this;
		saveManagerHandle.ShowMainView();
	}

	/// <summary>
	/// Returns to the main view first, then deletes the remembered slot, which also rebuilds the
	/// list.
	/// </summary>
	private void ConfirmSaveDelete()
	{
		SaveManagerHandle saveManagerHandle =  this;
		saveManagerHandle.ShowMainView();
		DeleteSlot(currentTartgetSlot);
	}

	private void CancelSaveDelete()
	{
		SaveManagerHandle saveManagerHandle =  this;
		saveManagerHandle.ShowMainView();
	}

	/// <summary>
	/// Each Show method turns one of the three roots on and the other two off; unassigned roots are
	/// skipped.
	/// </summary>
	private void ShowMainView()
	{
		if ((UnityEngine.Object)mainViewRoot != (UnityEngine.Object)null)
		{
			mainViewRoot.SetActive(true);
		}
		if ((UnityEngine.Object)confirmDeleteRoot != (UnityEngine.Object)null)
		{
			confirmDeleteRoot.SetActive(false);
		}
		if ((UnityEngine.Object)newGameRoot != (UnityEngine.Object)null)
		{
			newGameRoot.SetActive(false);
		}
	}

	private void ShowDeleteConfirmView()
	{
		if ((UnityEngine.Object)mainViewRoot != (UnityEngine.Object)null)
		{
			mainViewRoot.SetActive(false);
		}
		if ((UnityEngine.Object)confirmDeleteRoot != (UnityEngine.Object)null)
		{
			confirmDeleteRoot.SetActive(true);
		}
		if ((UnityEngine.Object)newGameRoot != (UnityEngine.Object)null)
		{
			newGameRoot.SetActive(false);
		}
	}

	private void ShowNewGameView()
	{
		if ((UnityEngine.Object)mainViewRoot != (UnityEngine.Object)null)
		{
			mainViewRoot.SetActive(false);
		}
		if ((UnityEngine.Object)confirmDeleteRoot != (UnityEngine.Object)null)
		{
			confirmDeleteRoot.SetActive(false);
		}
		if ((UnityEngine.Object)newGameRoot != (UnityEngine.Object)null)
		{
			newGameRoot.SetActive(true);
		}
	}

	/// <summary>
	/// Steps up and wraps past the top, so 2 becomes 0.
	/// </summary>
	private void IncreaseDifficulty()
	{
		SaveManagerHandle saveManagerHandle =  this;
		currentDifficulty++;
		if (currentDifficulty >= 3)
		{
			currentDifficulty = 0;
		}
		saveManagerHandle.SetDifficultyText();
	}

	/// <summary>
	/// Steps down and wraps below zero, so 0 becomes 2.
	/// </summary>
	private void DecreaseDifficulty()
	{
		SaveManagerHandle saveManagerHandle =  this;
		currentDifficulty--;
		if (currentDifficulty < 0)
		{
			currentDifficulty = 2;
		}
		saveManagerHandle.SetDifficultyText();
	}

	/// <summary>
	/// Maps 0, 1 and 2 to the easy, medium and hard keys; any other value shows a fixed
	/// untranslated message.
	/// </summary>
	private void SetDifficultyText()
	{
		if ((UnityEngine.Object)difficultyText != (UnityEngine.Object)null)
		{
			int num = currentDifficulty;
			if (num == 0)
			{
				difficultyText.text = Translator.GetText(easyHashTag);
			}
			else if (num == 1)
			{
				difficultyText.text = Translator.GetText(mediumHashTag);
			}
			else if (num == 2)
			{
				difficultyText.text = Translator.GetText(hardHashTag);
			}
			else
			{
				difficultyText.text = "Out of range";
			}
		}
	}
}
