// Shared by the tests of jobs 18-21 (medals, top ten and newspaper, memorial, ending and credits).
using System.Collections.Generic;
using UnityEngine;

static class J7
{
	// Slot 0 as the game writes it: the first save, a pilot (CharRec), the roster (SquadronRec),
	// then the mission count and the pilot's kills saved and read back.
	public static void Slot(int missionUpto, int kills)
	{
		SaveLoadData.SetSaveFolder();
		SaveLoadData.currentSaveSlot = 0;
		SaveLoadData.FetchCurrentData();
		SaveLoadData.SaveCurrentData();
		SaveLoadData.FetchCurrentData();
		CharRec.CreateNewPilot("Ace", 10, 10, 10, 10);
		SquadronRec.CreateNewRoster();
		GlobalVars.PlayerSellected = 0;
		SaveLoadData.currentSaveData.characters[0].kills[0] = kills;
		SaveLoadData.currentSaveData.MissionUpto = missionUpto;
		SaveLoadData.SaveCurrentData();
		SaveLoadData.FetchCurrentData();
	}

	// A roster member with this many kills dies, as the casualties step records it.
	public static string KillRosterMember(int kills)
	{
		RosterMember m = SaveLoadData.currentSaveData.RosterMembers[0];
		m.kills = kills;
		SquadronRec.SetSquadronState(new List<string> { m.name });
		SaveLoadData.SaveCurrentData();
		return m.name;
	}

	// A TextMesh with the renderer the engine gives it.
	public static TextMesh Text(string name = "Text")
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		return go.AddComponent<TextMesh>();
	}

	// The mobile menu scene: a manager holding the pages, opening on the first one.
	public static MobileMenuManager Pages(params MobileMenuHandle[] pages)
	{
		MobileMenuManager manager = new GameObject("Menus").AddComponent<MobileMenuManager>();
		manager.fadeTime = 0.1f;
		manager.menuHandlers = new List<MobileMenuHandle>(pages);
		MobileMenuManager.loadMenu = pages[0].menuName;
		return manager;
	}

	public static T Page<T>(string menuName) where T : MobileMenuHandle
	{
		T page = new GameObject(menuName).AddComponent<T>();
		page.menuName = menuName;
		return page;
	}

	public static DelegateCallerAction Button()
	{
		return new GameObject("Button").AddComponent<DelegateCallerAction>();
	}

	// Frames enough for a page change to fade out, switch and fade in.
	public static void Settle()
	{
		for (int i = 0; i < 5; i++) Host.Frame(0.2f);
	}
}
