// Job 25: level layout files saved and read back, numbered files renumbered, the name list built.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Checks three tools. A level layout, with a placed block and its soldier node, is written by
/// Serialization and read back unchanged, and the editor's static settings are saved beside it
/// through an EditorData instance. FileNumberAjuster moves numbered files up into a new folder.
/// BuildNameList pairs a first and a second name.
/// </summary>
public class Job25LevelLayoutTests : GameTest
{
	[Fact]
	public void LayoutSavedAndReadBackTheSame()
	{
		LevelLayoutData layout = new LevelLayoutData();
		layout.raining = true;
		layout.noOfBombs = 4;
		layout.primaryTarget = LevelLayoutData.EnemyTypes.TRAIN;
		layout.secondaryTargets.Add(LevelLayoutData.EnemyTypes.TRUCK_MEDIC);
		layout.strafeWeather = LevelLayoutData.StrafeWeather.FOG;
		layout.endPoint = new Vector3(0, 0, 250);
		LevelLayoutData.ObjectData item = new LevelLayoutData.ObjectData();
		item.itemIdentifier = "Strafe Blocks/Trench";
		item.position = new Vector3(5, 0, 10);
		item.rotation = Quaternion.Euler(0, 90, 0);
		item.soldierNodes.Add(new LevelLayoutData.SoldierNodeItem { index = 1, point = new Vector3(-4, 0, 10), fireNode = false });
		layout.data.Add(item);
		string file = Path.Combine(DataHome, "StrafeMission9.xml");

		Serialization.Serialize(layout, file);
		LevelLayoutData back = Serialization.Deserialize<LevelLayoutData>(file);

		Assert.True(back.raining);
		Assert.Equal(4, back.noOfBombs);
		Assert.Equal(LevelLayoutData.EnemyTypes.TRAIN, back.primaryTarget);
		Assert.Equal(new[] { LevelLayoutData.EnemyTypes.TRUCK_MEDIC }, back.secondaryTargets);
		Assert.Equal(LevelLayoutData.StrafeWeather.FOG, back.strafeWeather);
		Assert.Equal(new Vector3(0, 0, 250), back.endPoint);
		LevelLayoutData.ObjectData got = Assert.Single(back.data);
		Assert.Equal("Strafe Blocks/Trench", got.itemIdentifier);
		Assert.Equal(new Vector3(5, 0, 10), got.position);
		// Rotations are compared by angle rather than equality, so small float differences from
		// the text round-trip still pass.
		Assert.True(Quaternion.Angle(item.rotation, got.rotation) < 0.01f);
		Assert.False(Assert.Single(got.soldierNodes).fireNode);
		Assert.Equal(new Vector3(-4, 0, 10), got.soldierNodes[0].point);

		// The editor's settings are saved beside it through EditorData's properties.
		EditorData.blockSizeZ = 20f;
		EditorData.sortDir = EditorData.SortDirection.Z_NEG;
		Serialization.Serialize(new EditorData(), file + ".editor");
		// The statics are changed before reading so the assertions can only pass if the values
		// came back from the file.
		EditorData.blockSizeZ = 10f;
		EditorData.sortDir = EditorData.SortDirection.X_POS;
		Serialization.Deserialize<EditorData>(file + ".editor");
		Assert.Equal(20f, EditorData.blockSizeZ);
		Assert.Equal(EditorData.SortDirection.Z_NEG, EditorData.sortDir);
		// Reset so later tests do not start from the values set here.
		EditorData.blockSizeZ = 10f;
		EditorData.sortDir = EditorData.SortDirection.X_POS;
	}

	[Fact]
	public void NumberedFilesMoveUpByTheIncrement()
	{
		// Both paths end in a slash because file names are joined to them by plain concatenation.
		string from = Path.Combine(DataHome, "old") + "/", to = Path.Combine(DataHome, "new") + "/";
		Directory.CreateDirectory(from);
		Directory.CreateDirectory(to);
		for (int i = 80; i <= 83; i++) File.WriteAllText(from + "dir" + i + ".wav", "line " + i);
		FileNumberAjuster adjuster = new GameObject("Adjuster").AddComponent<FileNumberAjuster>();
		adjuster.originalPath = from;
		adjuster.targetPath = to;
		adjuster.fileIDShort = "dir";
		adjuster.endNumber = 83;
		// One frame lets the component run its move.
		Frames(1);
		// Files below endNumber move up by five: 80 becomes 85, 81 becomes 86 and 82 becomes 87.
		Assert.Equal(new[] { "dir85.wav", "dir86.wav", "dir87.wav" }, Directory.GetFiles(to).Select(Path.GetFileName).OrderBy(n => n));
		Assert.Equal("line 81", File.ReadAllText(to + "dir86.wav"));
		// The file numbered endNumber itself is neither moved nor copied.
		Assert.Equal(new[] { "dir83.wav" }, Directory.GetFiles(from).Select(Path.GetFileName));
		AssertNoScriptErrors();
	}

	[Fact]
	public void NamePairsComeFromTheFirstAndSecondNameLists()
	{
		// Each list is split on newlines, so every line of the resource counts as a name.
		HashSet<string> first = new HashSet<string>(((TextAsset)Resources.Load("firstnames")).text.Split('\n'));
		HashSet<string> second = new HashSet<string>(((TextAsset)Resources.Load("secondnames")).text.Split('\n'));
		BuildNameList list = Make<BuildNameList>();
		Frames(1);
		string[] pairs = list.NamesOut.Split('|');
		// A '|' follows each of the 500 pairs, so splitting leaves an empty 501st entry.
		Assert.Equal(501, pairs.Length);
		Assert.Equal("", pairs[500]);
		foreach (string pair in pairs.Take(500))
		{
			string[] parts = pair.Split(' ');
			Assert.Contains(parts[0], first);
			Assert.Contains(parts[1], second);
		}
		// The built string is also written to the log.
		Assert.Contains(list.NamesOut, Host.Log);
		AssertNoScriptErrors();
	}
}
