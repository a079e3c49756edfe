/*
 * Holds the game's options and loads or saves them as Config.xml. SettingsData carries the values
 * and their defaults, and ControllSettings describes one input binding. saveLoadSettings keeps the
 * shared currentSettingsData and the folder path. SetSaveFolder must run first, because Serialize
 * and DeserializeFunc build their paths from SaveFolder. It writes the defaults when the file is
 * missing, otherwise loads it, then calls BindingTest.SetDefaultsorSettings.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class SettingsData
{
	public string language;

	public float volumeMaster;

	public float volumeMusic;

	public float volumeSFX;

	public bool vOUsed;

	public bool OGSoundTrack;

	public int mobileControllMode;

	public Vector2 mobileTiltSens;

	public bool invertYAxis;

	public int planeColour;

	public bool fullScreen;

	public Vector2 resolution;

	public int antiAlysing;

	public int vSync;

	public bool shadows;

	public bool weatherEffects;

	public string[] keyBindingsPrime;

	public string[] keyBindingsSecon;

	public ControllSettings[] newkeyBindingsPrime;

	public ControllSettings[] newkeyBindingsSec;

	public SettingsData()
	{
		language = string.Empty;
		volumeMaster = 1f;
		volumeMusic = 0.6f;
		volumeSFX = 0.9f;
		vOUsed = true;
		mobileTiltSens = new Vector2(0.5f, 0.5f);
		invertYAxis = true;
		fullScreen = true;
		antiAlysing = 2;
		vSync = 3;
		shadows = true;
		weatherEffects = true;
		// Each list has 34 binding slots. The loop fills both ControllSettings arrays using the
		// primary array's length, so the two must stay the same size.
		keyBindingsPrime = new string[34];
		keyBindingsSecon = new string[34];
		newkeyBindingsPrime = new ControllSettings[34];
		newkeyBindingsSec = new ControllSettings[34];
		for (int i = 0; i < newkeyBindingsPrime.Length; i++)
		{
			newkeyBindingsPrime[i] = new ControllSettings();
			newkeyBindingsSec[i] = new ControllSettings();
		}
	}
}

[System.Serializable]
public class ControllSettings
{
	public inputType inputTypeUsed;

	public KeyCode keyIfKey;

	public string axisIDIf;

	public bool postivieIfAxis;

	public string buttonIdIf;

	public ControllSettings()
	{
		// A new binding starts unset, with a positive axis direction and empty axis and button
		// ids.
		inputTypeUsed = inputType.unset;
		axisIDIf = string.Empty;
		postivieIfAxis = true;
		buttonIdIf = string.Empty;
	}
}

[System.Serializable]
public class saveLoadSettings : MonoBehaviour
{
	[System.NonSerialized]
	public static SettingsData currentSettingsData = new SettingsData();

	[System.NonSerialized]
	public static string SaveFolder = string.Empty;

	public virtual void Start()
	{}
	public virtual void Update()
	{
	}

	public static void SetSaveFolder()
	{
		// Starts from persistentDataPath plus a separator. The macOS player instead uses the
		// GetSteamPathManager save path two directories up, and the Windows player goes one
		// directory up from persistentDataPath.
		SaveFolder = RuntimeServices.op_Addition(Application.persistentDataPath, Path.DirectorySeparatorChar);
		print(SaveFolder);
		if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			SaveFolder = GetSteamPathManager.GetSavePath();
			SaveFolder = RuntimeServices.op_Addition(SaveFolder, "/../../");
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			SaveFolder = RuntimeServices.op_Addition(SaveFolder, "/../");
		}
		// A missing file is created empty and then overwritten with the current default settings;
		// an existing file is loaded instead.
		if (!File.Exists(RuntimeServices.op_Addition(SaveFolder, "Config.xml")))
		{
			FileStream fileStream = File.Create(RuntimeServices.op_Addition(SaveFolder, "Config.xml"));
			fileStream.Close();
			Serialize();
		}
		else
		{
			DeserializeFunc();
		}
		// Runs only after Config.xml has been written or read.
		BindingTest.SetDefaultsorSettings();
	}

	public static void Serialize()
	{
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(SettingsData));
		Stream stream = new FileStream(RuntimeServices.op_Addition(SaveFolder, "Config.xml"), FileMode.Create);
		xmlSerializer.Serialize(stream, currentSettingsData);
		stream.Close();
	}

	public static void DeserializeFunc()
	{
		SettingsData settingsData = null;
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(SettingsData));
		FileStream fileStream = new FileStream(RuntimeServices.op_Addition(SaveFolder, "Config.xml"), FileMode.Open);
		try
		{
			settingsData = (xmlSerializer.Deserialize(XmlReader.Create(fileStream)) as SettingsData);
		}
		catch (System.Exception)
		{
			print(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Corrupt or missing save  data- ", SaveFolder), "Config.xml"));
		}
		fileStream.Close();
		// If parsing fails, settingsData stays null, so currentSettingsData becomes null in place
		// of the defaults.
		currentSettingsData = settingsData;
	}

	public virtual void Main()
	{
	}
}
