/*
 * Builds the top-ten pilot board when the menu opens. It clears the old rows, then assembles a
 * pilot list from an optional preset for the current mission, the player, the live roster and the
 * dead pilots in the save. The list is sorted by kills and cut to ten, and one row is spawned per
 * entry. The Done button goes to the newspaper menu when the newspaper handle reports one is next,
 * and to the roster menu otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Top10Handle : MobileMenuHandle
{
	/// <summary>
	/// A preset group of board entries, selected through missionsToShowTop10.
	/// </summary>
	[Serializable]
	private class PreSetPilots
	{
		public List<PilotInfoHolder> presetTopTenPilots;

		public PreSetPilots()
		{
			presetTopTenPilots = new List<PilotInfoHolder>();
		}
	}

	[Serializable]
	private class PilotInfoHolder
	{
		public string name = string.Empty;

		public bool dead;

		public int kills;
	}

	public MobileMenuManager menuManager;

	public NewspaperMenuHandle newspaperHandle;

	public string rosterMenuName = string.Empty;

	public string newspaperName = string.Empty;

	public Transform listParent;

	public int litsItemHeight = 100;

	public GameObject topTenPilotPrefab;

	/// <summary>
	/// Mission numbers that have a preset; a mission's position in this list is its index into
	/// presetTopTenItems.
	/// </summary>
	public List<int> missionsToShowTop10 = new List<int>();

	private List<PreSetPilots> presetTopTenItems = new List<PreSetPilots>();

	private List<GameObject> currentPilotsObjects = new List<GameObject>();

	public DelegateCallerAction buttonFunctionCaller;

	private List<PilotInfoHolder> currentPilotsList = new List<PilotInfoHolder>();

	public override void StartMenu()
	{
		Top10Handle top10Handle =  this;
		base.StartMenu();
		if ((UnityEngine.Object)buttonFunctionCaller != (UnityEngine.Object)null)
		{
			buttonFunctionCaller.functionToCall = new Action(DonePressed);
		}
		top10Handle.FillPilotsList();
	}

	public override void EndMenu()
	{
		base.EndMenu();
	}

	/// <summary>
	/// Returns the mission's position in missionsToShowTop10, or -1 if it is absent; for example,
	/// with the list {3, 7}, mission 7 gives 1.
	/// </summary>
	public virtual int ShouldShowTop10(int currentMission)
	{
		return missionsToShowTop10.IndexOf(currentMission);
	}

	private void FillPilotsList()
	{
		Top10Handle top10Handle =  this;
		// Order matters: clearing first drops the old rows and data, and rows are spawned only
		// after the list is final.
		top10Handle.ClearPilots();
		top10Handle.GenerateFullPilotsList();
		top10Handle.GeneratePilotObjects();
	}

	private void GeneratePilotObjects()
	{
		if ((UnityEngine.Object)topTenPilotPrefab != (UnityEngine.Object)null && (UnityEngine.Object)listParent != (UnityEngine.Object)null)
		{
			for (int i = 0; i < currentPilotsList.Count; i++)
			{
				GameObject gameObject = ((UnityEngine.Object)UnityEngine.Object.Instantiate((UnityEngine.Object)topTenPilotPrefab)) as GameObject;
				if ((UnityEngine.Object)gameObject != (UnityEngine.Object)null)
				{
					MobileTopTenPilotItem mobileTopTenPilotItem = ((gameObject.GetComponent(typeof(MobileTopTenPilotItem))) as MobileTopTenPilotItem);
					if ((UnityEngine.Object)mobileTopTenPilotItem != (UnityEngine.Object)null)
					{
						PilotInfoHolder pilotInfoHolder = currentPilotsList[i];
						// The dead flag goes into SetUp's isAlive parameter, so a row's line
						// object shows for dead pilots.
						mobileTopTenPilotItem.SetUp(pilotInfoHolder.name, pilotInfoHolder.kills, pilotInfoHolder.dead);
					}
					gameObject.transform.parent = listParent;
					// Rows step downward from the parent by litsItemHeight; the third row (i = 2)
					// sits at y = -200 with the default.
					gameObject.transform.localPosition = new Vector3(0f, -(float)(litsItemHeight * i), 0f);
					currentPilotsObjects.Add(gameObject);
				}
			}
		}
	}

	private void GenerateFullPilotsList()
	{
		// With no preset for the save's current mission, the list stays as ClearPilots left it,
		// empty, so the board holds only the player, the roster and the dead.
		int num = ShouldShowTop10(SaveLoadData.currentSaveData.MissionUpto);
		if (num >= 0 && num < presetTopTenItems.Count && presetTopTenItems[num] != (object)null)
		{
			// Assigns a copy of the preset's list, so the adds and trimming below leave the
			// preset intact.
			currentPilotsList = new List<PilotInfoHolder>(presetTopTenItems[num].presetTopTenPilots);
		}
		// The player is added as alive, with their current kill count.
		PilotInfoHolder pilotInfoHolder = new PilotInfoHolder();
		pilotInfoHolder.name = CharRec.RequestSpecificName(GlobalVars.PlayerSellected);
		pilotInfoHolder.dead = false;
		pilotInfoHolder.kills = CharRec.RequestKIllCount(GlobalVars.PlayerSellected);
		currentPilotsList.Add(pilotInfoHolder);
		PilotInfoHolder pilotInfoHolder2 = default(PilotInfoHolder);
		for (int i = 0; i < SquadronRec.HowManyRoster(); i++)
		{
			pilotInfoHolder2 = new PilotInfoHolder();
			pilotInfoHolder2.name = SquadronRec.GetSpecificName(i);
			pilotInfoHolder2.dead = false;
			pilotInfoHolder2.kills = SquadronRec.GetSpecificKillsInt(i);
			currentPilotsList.Add(pilotInfoHolder2);
		}
		// Dead pilots recorded in the save are added with the dead flag set.
		for (int j = 0; j < SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers.Count; j++)
		{
			PilotInfoHolder deadPilotInfoHolder = new PilotInfoHolder();
			deadPilotInfoHolder.name = SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers[j].name;
			deadPilotInfoHolder.dead = true;
			deadPilotInfoHolder.kills = SaveLoadData.currentSaveData.DeadRosterMembersAndPlayers[j].kills;
			currentPilotsList.Add(deadPilotInfoHolder);
		}
		// Sorted by kills, highest first; List.Sort is not stable, so pilots with equal kills may
		// come out in any order.
		currentPilotsList.Sort(Sort);
		// Keeps the first ten; for example, a list of 14 entries loses the 4 from index 10 on.
		if (currentPilotsList.Count > 10)
		{
			currentPilotsList.RemoveRange(10, currentPilotsList.Count - 10);
		}
	}

	/// <summary>
	/// Comparing b to a reverses the order: with a = 5 and b = 9, the result is positive, so b
	/// sorts first.
	/// </summary>
	private int Sort(PilotInfoHolder a, PilotInfoHolder b)
	{
		return b.kills.CompareTo(a.kills);
	}

	/// <summary>
	/// Destroys the spawned rows and empties both the row list and the pilot data list.
	/// </summary>
	private void ClearPilots()
	{
		if (currentPilotsObjects.Count > 0)
		{
			IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(currentPilotsObjects);
			while (enumerator.MoveNext())
			{
				object current = enumerator.Current;
				if (!(current is GameObject))
				{
					current = RuntimeServices.Coerce(current, typeof(GameObject));
				}
				GameObject gameObject = (GameObject)current;
				UnityEngine.Object.Destroy((UnityEngine.Object)gameObject);
				UnityRuntimeServices.Update(enumerator, gameObject);
			}
			currentPilotsObjects.Clear();
		}
		currentPilotsList.Clear();
	}

	public virtual void DonePressed()
	{
		if ((UnityEngine.Object)newspaperHandle != (UnityEngine.Object)null && newspaperHandle.GetIfNewspaperNext(SaveLoadData.currentSaveData.MissionUpto))
		{
			menuManager.ChangeMenu(newspaperName);
		}
		else
		{
			menuManager.ChangeMenu(rosterMenuName);
		}
	}
}
