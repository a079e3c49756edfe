using UnityEngine;

[System.Serializable()]
public class TorlalinMissionEditor : MonoBehaviour
{
	public int ShownLevel;
	public TextAsset LoadedFile;
	public MissionTexts[] MissionText;
	// Use this for initialization
	public virtual void Start ()
	{
		// The text is read into a local that is not used further.
		string FullText = LoadedFile.ToString();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
}

[System.Serializable()]
public class MissionTexts
{
	public string MissionType;
	public int MonoPlanes;
	public int DuoPlanes;
	public int TrioPlanes;
}
