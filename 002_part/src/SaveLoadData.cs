/*
 * Keeps game progress in five XML slot files, SF0.xml to SF4.xml, each with an SFRVT backup, under
 * a folder that is looked up on first use. Shared static state ties the parts together:
 * currentSaveSlot picks the slot, SaveDataLocation is the path that loads and saves use, and
 * currentSaveData is the live SaveAccount. CheckForUsedSlot builds menu labels. FetchCurrentData
 * loads a slot or starts a fresh account, and SaveCurrentData writes it back. The backup methods
 * copy files between SF and SFRVT. SaveAccount and its record classes define the XML layout.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Root object of a slot file, written under the XML element SaveAccountCollection. The constructor
/// sets difficulty 1, targets on, date "N/A" and empty lists, so a fresh account serializes without
/// null lists.
/// </summary>
[System.Serializable]
[XmlRoot("SaveAccountCollection")]
public class SaveAccount
{
	public List<Character> characters;

	public List<RosterMember> RosterMembers;

	public bool GameState;

	public int GameProgress;

	public int TutorialProgress;

	public int TutorialsComplete;

	public int MainMenuState;

	/// <summary>
	/// Slot labels show this as a percentage of 247.
	/// </summary>
	public int MissionUpto;

	public int Difficulty;

	/// <summary>
	/// Only ever lowered on save, to the lowest Difficulty that has been saved.
	/// </summary>
	public int lowestDifficulty;

	public bool Targets;

	public string LastSaveDate;

	/// <summary>
	/// SaveCurrentData appends every BaseRoster entry whenever this holds 10 or fewer names.
	/// </summary>
	public List<string> AvaliableTeamNames;

	public List<MemorialWall> Memorials;

	public List<DeadRosterMembersAndPlayer> DeadRosterMembersAndPlayers;

	public int totalKills;

	/// <summary>
	/// Set true by RecoverBackup and reset to false when a slot is saved for the first time.
	/// </summary>
	public bool rollbackUsed;

	public SaveAccount()
	{
		Difficulty = 1;
		lowestDifficulty = 1;
		Targets = true;
		LastSaveDate = "N/A";
		AvaliableTeamNames = new List<string>();
		characters = new List<Character>();
		Memorials = new List<MemorialWall>();
		RosterMembers = new List<RosterMember>();
		DeadRosterMembersAndPlayers = new List<DeadRosterMembersAndPlayer>();
	}
}

[System.Serializable]
public class MemorialWall
{
	public string Name;

	public int Kills;

	public int Missions;

	public string DeathDate;
}

[System.Serializable]
public class RosterMember
{
	public string name;

	public int kills;

	public int missions;

	public int rankOffset;

	public RosterMember()
	{
		name = string.Empty;
	}
}

[System.Serializable]
public class DeadRosterMembersAndPlayer
{
	public string name;

	public int kills;

	public DeadRosterMembersAndPlayer()
	{
		name = string.Empty;
	}
}

/// <summary>
/// Starts with 5 skill values, 4 kill counters and 5 medal entries, all zero.
/// </summary>
[System.Serializable]
public class Character
{
	public string name;

	public int[] skills;

	public int[] kills;

	public int rankOffset;

	public int ditches;

	public int repromands;

	public int FailedMissionsInARow;

	public int dogfightMissions;

	public int strafingMissions;

	public int bombingMissions;

	public bool hiddenBonousMedalforBackers;

	public int[] medalStatus;

	public int FailCount;

	public bool HasJoinedBefore;

	public Character()
	{
		name = string.Empty;
		skills = new int[5];
		kills = new int[4];
		medalStatus = new int[5];
	}
}

[System.Serializable]
public class SaveLoadData : MonoBehaviour
{
	/// <summary>
	/// Path of the slot file that loads read and SaveCurrentData writes. CheckForUsedSlot,
	/// FetchCurrentData and GetBackupDate all reassign it.
	/// </summary>
	[System.NonSerialized]
	public static string SaveDataLocation = string.Empty;

	/// <summary>
	/// Slot index from 0 to 4, used to build every SF and SFRVT path.
	/// </summary>
	[System.NonSerialized]
	public static int currentSaveSlot;

	[System.NonSerialized]
	private static string SaveFolder = string.Empty;

	[System.NonSerialized]
	public static SaveAccount currentSaveData = new SaveAccount();

	[System.NonSerialized]
	public static int NewGameDifficulty = 1;

	[System.NonSerialized]
	public static bool NewGameTargets = true;

	/// <summary>
	/// Set true for each slot whose file parsed as a save on the last CheckForUsedSlot call.
	/// </summary>
	[System.NonSerialized]
	public static bool[] SlotStatus = new bool[5];

	/// <summary>
	/// File names are appended straight onto the folder path, so the path from
	/// GetSteamPathManager.GetSavePath needs a trailing separator. Each missing slot file is
	/// created empty, so later reads find a file that simply fails to parse.
	/// </summary>
	public static void SetSaveFolder()
	{
		SaveFolder = GetSteamPathManager.GetSavePath();
		if (!Directory.Exists(SaveFolder))
		{
			Directory.CreateDirectory(SaveFolder);
		}
		for (int i = 0; i < 5; i++)
		{
			if (!File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), i), ".xml")))
			{
				FileStream fileStream = File.Create(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), i), ".xml"));
				fileStream.Close();
			}
		}
	}

	public static string[] CheckForUsedSlot()
	{
		if (SaveFolder == string.Empty)
		{
			SetSaveFolder();
		}
		Debug.Log(SaveFolder);
		string[] array = new string[5];
		for (int i = 0; i < 5; i++)
		{
			// After the loop, currentSaveSlot is left at 4 and SaveDataLocation at SF4.xml, so
			// callers must set the slot again before loading or saving.
			currentSaveSlot = i;
			StreamReader streamReader = new StreamReader(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), i), ".xml"));
			string input = streamReader.ReadToEnd();
			streamReader.Close();
			SaveDataLocation = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), i), ".xml");
			SaveAccount saveAccount = DeserializeFunc(SaveDataLocation, typeof(SaveAccount));
			// An empty or unparsable file gives null, and the slot is shown as New Game.
			if (RuntimeServices.EqualityOperator(saveAccount, null))
			{
				array[i] = "New Game";
				SlotStatus[i] = false;
				continue;
			}
			// Example: MissionUpto 100 gives 100 / 247 * 100 = 40.48, shown as 40.5%. For i = 2
			// the label is the #SaveSlot text, " - 3 - ", the save date, then " - 40.5%".
			float num = saveAccount.MissionUpto / 247f * 100f;
			array[i] = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Translator.GetText("#SaveSlot"), " - "), (i + 1).ToString()), " - "), saveAccount.LastSaveDate), " - "), num.ToString("f1")), "%");
			SlotStatus[i] = true;
		}
		return array;
	}

	public static void ClearSaveSlot(int Slot)
	{
		// Removes the slot file and its backup, then recreates an empty slot file so the slot
		// reads as New Game. File.Delete does nothing for a file that is not there.
		File.Delete(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), Slot), ".xml"));
		File.Delete(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), Slot), ".xml"));
		FileStream fileStream = File.Create(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), Slot), ".xml"));
		if (!RuntimeServices.EqualityOperator(fileStream, null))
		{
			fileStream.Close();
		}
	}

	/// <summary>
	/// Loads the current slot. If the file can't be read, a fresh account takes the chosen new-game
	/// difficulty (also as its lowest) and targets settings, and it is stamped with the current time.
	/// </summary>
	public static void FetchCurrentData()
	{
		if (SaveFolder == string.Empty)
		{
			SetSaveFolder();
		}
		// Storing the path here makes the next SaveCurrentData write to this slot.
		SaveDataLocation = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), currentSaveSlot), ".xml");
		SaveAccount saveAccount = DeserializeFunc(SaveDataLocation, typeof(SaveAccount));
		if (!RuntimeServices.EqualityOperator(saveAccount, null))
		{
			currentSaveData = saveAccount;
			return;
		}
		currentSaveData = new SaveAccount();
		currentSaveData.Difficulty = NewGameDifficulty;
		currentSaveData.lowestDifficulty = NewGameDifficulty;
		currentSaveData.Targets = NewGameTargets;
		currentSaveData.LastSaveDate = System.DateTime.Now.ToString();
	}

	public static void SaveCurrentData()
	{
		GlobalVars.JustSaved = true;
		currentSaveData.LastSaveDate = System.DateTime.Now.ToString();
		// The file is read only to tell a first save from a later one. On a first save,
		// currentSaveData is written with the new-game settings applied.
		SaveAccount saveAccount = currentSaveData;
		if (RuntimeServices.EqualityOperator(DeserializeFunc(SaveDataLocation, typeof(SaveAccount)), null))
		{
			saveAccount.Difficulty = NewGameDifficulty;
			saveAccount.lowestDifficulty = NewGameDifficulty;
			saveAccount.Targets = NewGameTargets;
			saveAccount.LastSaveDate = System.DateTime.Now.ToString();
			saveAccount.rollbackUsed = false;
		}
		// Example: saving at difficulty 1 after a lowest of 2 sets lowestDifficulty to 1, while
		// raising the difficulty leaves it unchanged.
		if (currentSaveData.Difficulty < saveAccount.lowestDifficulty)
		{
			saveAccount.lowestDifficulty = currentSaveData.Difficulty;
		}
		// With 10 or fewer names left, every '|' entry of BaseRoster is appended and duplicates
		// are kept. For example, 8 names plus a 40-entry roster gives 48.
		if (saveAccount.AvaliableTeamNames.Count <= 10)
		{
			TextAsset textAsset = Resources.Load("BaseRoster") as TextAsset;
			UnityScript.Lang.Array array = (UnityScript.Lang.Array)textAsset.text.Split("|"[0]);
			for (int i = 0; i < array.length; i++)
			{
				saveAccount.AvaliableTeamNames.Add(array[i] as string);
			}
		}
		// Serialize opens with FileMode.Create, so the old file content is replaced entirely.
		Serialize(SaveDataLocation, saveAccount, typeof(SaveAccount));
		GlobalVars.JustSaved = true;
	}

	public static bool IsThereBackup()
	{
		// Checks only that the backup file exists, not that it parses.
		return File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml"));
	}

	public static string GetBackupDate()
	{
		// The reader throws if the backup file is missing, so call IsThereBackup first.
		StreamReader streamReader = new StreamReader(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml"));
		string input = streamReader.ReadToEnd();
		streamReader.Close();
		// SaveDataLocation points at the backup only for this read and is then set back to the
		// slot file, so later saves still go to SF. An unreadable backup returns "No Save".
		SaveDataLocation = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml");
		SaveAccount saveAccount = DeserializeFunc(SaveDataLocation, typeof(SaveAccount));
		SaveDataLocation = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), currentSaveSlot), ".xml");
		return (!RuntimeServices.EqualityOperator(saveAccount, null)) ? saveAccount.LastSaveDate : "No Save";
	}

	public static void CreateBackup()
	{
		// File.Copy without overwrite throws when the target exists, so an old backup is deleted
		// before copying.
		if (File.Exists(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml")))
		{
			File.Delete(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml"));
			File.Copy(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), currentSaveSlot), ".xml"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml"));
		}
		else
		{
			File.Copy(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), currentSaveSlot), ".xml"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml"));
		}
	}

	/// <summary>
	/// Replaces the live slot with its backup, reloads it, sets rollbackUsed and saves it.
	/// </summary>
	public static void RecoverBackup()
	{
		File.Delete(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), currentSaveSlot), ".xml"));
		File.Copy(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SFRVT"), currentSaveSlot), ".xml"), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(SaveFolder, "SF"), currentSaveSlot), ".xml"));
		// FetchCurrentData loads the restored file and resets SaveDataLocation to the slot path,
		// so the rollback flag is saved into the slot and not the backup.
		FetchCurrentData();
		currentSaveData.rollbackUsed = true;
		SaveCurrentData();
	}

	public static bool IsNewGame()
	{
		// Reloads the slot, replacing currentSaveData. It reports a new game while GameState is
		// false, which is also the value of a fresh account.
		FetchCurrentData();
		print(RuntimeServices.op_Addition("NewGame = ", currentSaveData.GameState));
		return !currentSaveData.GameState;
	}

	public static void Serialize(string path, object obj, System.Type type)
	{
		print("STARTING SER");
		XmlSerializer xmlSerializer = new XmlSerializer(type);
		// FileMode.Create creates the file or truncates an existing one before writing.
		Stream stream = new FileStream(path, FileMode.Create);
		xmlSerializer.Serialize(stream, obj);
		stream.Close();
		print("EndedSer");
	}

	public static SaveAccount DeserializeFunc(string path, System.Type type)
	{
		SaveAccount saveAccount = null;
		// Always reads a SaveAccount, whatever type is passed. The file is opened outside the try,
		// so a missing file throws to the caller; only parse errors, such as an empty file, yield
		// null.
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(SaveAccount));
		FileStream fileStream = new FileStream(path, FileMode.Open);
		try
		{
			saveAccount = (xmlSerializer.Deserialize(XmlReader.Create(fileStream)) as SaveAccount);
		}
		catch (System.Exception)
		{
			print(RuntimeServices.op_Addition("Corrupt or missing save  data- ", path));
			saveAccount = null;
		}
		fileStream.Close();
		return saveAccount;
	}

	public static string ConvertObjectToXml(object objectToSerialize, System.Type type)
	{
		XmlSerializer xmlSerializer = new XmlSerializer(type);
		// Builds the XML in memory and returns it as text; nothing is written to disk.
		StringWriter stringWriter = new StringWriter();
		xmlSerializer.Serialize(stringWriter, objectToSerialize);
		stringWriter.Close();
		return stringWriter.ToString();
	}

	public static object ConvertObjectFromXml(string Path, System.Type type)
	{
		try
		{
			XmlSerializer xmlSerializer = new XmlSerializer(type);
			print("GETTING TEXT");
			// Reads from the PlayerPrefs key "SaveSlot" plus the slot number, for example
			// SaveSlot2, and not from Path. Any exception returns null.
			StringReader stringReader = new StringReader(PlayerPrefs.GetString(RuntimeServices.op_Addition("SaveSlot", currentSaveSlot)));
			print(RuntimeServices.op_Addition("converting text-   ", stringReader.ToString()));
			object result = xmlSerializer.Deserialize(XmlReader.Create(stringReader));
			print("Done");
			return result;
		}
		catch (System.Exception)
		{
			return null;
		}
	}

	public virtual void Main()
	{
	}
}
