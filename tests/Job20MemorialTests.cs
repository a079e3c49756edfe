// Job 20: the memorial wall. PC: the memorial scene (RenderMemorial, or the older
// RememberanceWall); mobile: the memorial page (MemorialMenuHandle).
using System.Linq;
using UnityEngine;
using Xunit;

public class Job20MemorialTests : GameTest
{
	// The save's memorial: pilots that died (CharRec.RemovePilot), each with 30 kills and 4
	// missions, at mission 7.
	static void Fallen(int count)
	{
		Boot();
		J7.Slot(7, 0);
		for (int i = 0; i < count; i++)
		{
			CharRec.CreateNewPilot("Pilot" + i, 10, 10, 10, 10);
			Character c = SaveLoadData.currentSaveData.characters[1];
			c.kills[0] = 30;
			c.dogfightMissions = 4;
			CharRec.RemovePilot(1);
		}
		SaveLoadData.SaveCurrentData();
		SaveLoadData.FetchCurrentData();
	}

	// Five rows scroll; the wall ends in the main menu after a skip, or once scrolled past.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void WallShowsRowsScrollsAndEndsInTheMainMenu(bool skip)
	{
		Fallen(5);
		RenderMemorial wall = Make<RenderMemorial>();
		wall.NameRank = J7.Text();
		wall.Missions = J7.Text();
		wall.Kills = J7.Text();
		wall.CamObj = new GameObject("Camera").transform;
		Frames(1);
		string row = "Captain   Pilot0\n" + Translator.GetDate(7) + "\n\n";
		Assert.StartsWith(row, wall.NameRank.text);
		Assert.Contains("Pilot4", wall.NameRank.text);
		Assert.StartsWith("4\n\n\n4", wall.Missions.text);
		Assert.StartsWith("30\n\n\n30", wall.Kills.text);

		Frames(30, 0.1f);
		Assert.True(wall.CamObj.position.y < -1f);
		if (skip) Host.PressButton("");
		Frames(25, 0.1f);
		Assert.Equal(skip, Application.loadedLevelName == "MainMenu");
		Frames(100, 0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	[Fact]
	public void RememberanceWallScrollsThenMainMenu()
	{
		RememberanceWall wall = Make<RememberanceWall>();
		wall.gameObject.AddComponent<Renderer>();
		wall.CamMove = new GameObject("Camera").transform;
		Frames(20, 0.1f);
		Assert.True(wall.CamMove.position.y < -15f);
		Assert.Equal("", Application.loadedLevelName);
		Frames(20, 0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		AssertNoScriptErrors();
	}

	[Fact]
	public void MobileMemorialPageListsTheRows()
	{
		Fallen(2);
		GameObject item = new GameObject("Item");
		MobileMemoriallistItem prefab = item.AddComponent<MobileMemoriallistItem>();
		prefab.nameTextMesh = J7.Text();
		prefab.dateTextMesh = J7.Text();
		prefab.missionsTextMesh = J7.Text();
		prefab.killsTextMesh = J7.Text();
		foreach (TextMesh t in new[] { prefab.nameTextMesh, prefab.dateTextMesh, prefab.missionsTextMesh, prefab.killsTextMesh })
			t.transform.parent = item.transform;
		MemorialMenuHandle page = J7.Page<MemorialMenuHandle>("Memorial");
		page.listItem = item;
		page.listParent = new GameObject("List").transform;
		J7.Pages(page);
		J7.Settle();

		MobileMemoriallistItem[] rows = page.listParent.GetComponentsInChildren<MobileMemoriallistItem>();
		Assert.Equal(new[] { "Captain Pilot0", "Captain Pilot1" }, rows.Select(r => r.nameTextMesh.text));
		Assert.Equal(Translator.GetDate(7), rows[0].dateTextMesh.text);
		Assert.Equal("4", rows[0].missionsTextMesh.text);
		Assert.Equal("30", rows[0].killsTextMesh.text);
		AssertNoScriptErrors();
	}

	// The page's background sizing: with aspect keeping off, each side takes its share of the
	// orthographic view (10.1 units high with the padding).
	[Fact]
	public void ABackgroundWithoutAspectKeepingTakesItsShareOfTheView()
	{
		Camera cam = Make<Camera>("Camera");
		cam.orthographic = true;
		ScaleUsingCamera scale = Make<ScaleUsingCamera>("Background");
		scale.transform.parent = cam.transform;
		scale.maintainTextureAspectRatio = false;
		scale.percentOfScreenSpace = new Vector2(0.5f, 0.25f);
		Frames(1);
		Assert.Equal(10.1f * Screen.width / Screen.height * 0.5f, scale.transform.localScale.x, 3);
		Assert.Equal(10.1f * 0.25f, scale.transform.localScale.y, 3);
		AssertNoScriptErrors();
	}
}
