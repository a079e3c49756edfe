[System.Serializable]
public class MissionBriefing : UnityEngine.MonoBehaviour {
	public UnityEngine.TextMesh MissionDesc	= null;
	public UnityEngine.TextMesh MissionType	= null;
	public UnityEngine.TextMesh FlightGroup	= null;
	public UnityEngine.TextMesh FlightGroupNames	= null;
	public UnityEngine.Transform FlightGroupObject	= null;
	public UnityEngine.Transform SecondryTargetsTitle	= null;
	public UnityEngine.TextMesh SecondryTargets	= null;
	public UnityEngine.TextMesh AvoidText	= null;
	public UnityEngine.Transform AvoidTextTitle	= null;
	public UnityEngine.TextMesh AvoidInfo	= null;
	public UnityEngine.TextMesh DateText	= null;
	public UnityEngine.TextMesh MissionsText	= null;
	public UnityEngine.TextMesh KillText	= null;
	/// <summary>
	/// Nothing here reads these fields.
	/// </summary>
	public System.String[] CurrentMissionIfStrafe;
	/// <summary>
	/// Leaves the briefing for the main menu.
	/// </summary>
	virtual public void BackButton()
	{
		UnityEngine.Application.LoadLevel("MainMenu");
	}
	/// <summary>
	/// Goes on to the current mission's level, picked by the type at the start of its mission line:
	/// 2 strafing, 1 bombing, otherwise a dogfight.
	/// </summary>
	virtual public void ContinueButton()
	{
		int missionType = Diary.GetMissionType();
		if(missionType == 2)
			LoadingScript.LoadLevel("StrafeTest");
		else if(missionType == 1)
			LoadingScript.LoadLevel("Bombing");
		else
			LoadingScript.LoadLevel("DogfightPrefabTest");
	}
	virtual public void OnGUI()
	{
	}
}
