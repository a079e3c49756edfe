// The start: does the engine's part for the first scene (a GameObject holding
// LaunchStartOfGame, as the boot scene holds) and steps frames until the boot has handed on
// to the next scene, printing the engine's log and each level loaded.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.Output = Console.Out;
		GameObject boot = new GameObject("LaunchStartOfGame");
		boot.AddComponent<LaunchStartOfGame>();
		for (int frame = 0; frame < 600 && Application.loadedLevelName == ""; frame++)
			Host.Frame(1f / 60f);
		Console.WriteLine("Level loaded: " + (Application.loadedLevelName == "" ? "(none)" : Application.loadedLevelName));
		Console.WriteLine("Files under: " + Application.persistentDataPath);
		return Application.loadedLevelName == "" ? 1 : 0;
	}
}
