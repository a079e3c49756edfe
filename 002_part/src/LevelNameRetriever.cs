using UnityEngine;

[System.Serializable] //This provids the name of the level to the level block managers.
					  //it also sends the name of the debug file if it is passed any
public class LevelNameRetriever : MonoBehaviour 
{
	public string runTimeLevelFileName = "StrafeMission";
	public bool useDebugFile = false;
	public string debugFile = string.Empty;
	
	/// <summary>
	/// Runs in OnEnable so the level path is set before the manager's Start reads it.
	/// </summary>
	public void OnEnable()
	{
		// The debug flag is forced off here, so the debug-file branch never runs.
		useDebugFile = false;
		
		LevelBlockManager manager = (LevelBlockManager) GetComponent(typeof(LevelBlockManager));
		if(manager != null)
		{
			if(useDebugFile)
			{
				manager.levelPath = debugFile;
				manager.useDebugFile = useDebugFile;
			}
			else
			{
				
				manager.useDebugFile = useDebugFile;
				
				if(!ZenraviaScenes.TutorialEngaged)
				{
					// Characters 1 to 3 of the mission string are parsed as an integer, so
					// "x012..." gives "StrafeMission12". A string shorter than 4 characters or a
					// non-digit part throws.
					string nextMission = Diary.CurrentMissionStuff.Substring(1,3); //This gets the current missions ID
				
					manager.levelPath = runTimeLevelFileName + int.Parse(nextMission).ToString();
					Debug.Log(Diary.CurrentMissionStuff);
					
				}
				else
					manager.levelPath = runTimeLevelFileName + int.Parse("000").ToString();
				
			}
		}
		else
			Debug.LogError("Unable to pass level name to level managers!!");
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}

}
