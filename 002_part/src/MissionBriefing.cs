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
	/// Fills the briefing from the current mission, as the mobile MissionBrifingHandle does; a
	/// strafing mission first reads its targets into ScoreCalcStrafing. The flight group (player
	/// and wingmen) and the secondary targets share space; only one is shown.
	/// </summary>
	virtual public void Start()
	{
		if(Diary.CurrentMissionStuff[0] == "2"[0])
			MissionBrifingHandle.SetUpScoreCalcStrafing(true);
		if(MissionDesc != null)
			MissionDesc.text = Translator.GetCurrentObjective();
		if(MissionType != null)
			MissionType.text = Diary.GetMissionTypeString();
		if(FlightGroup != null && FlightGroupNames != null)
		{
			FlightGroup.text = Diary.GetListORanks();
			FlightGroupNames.text = Diary.GetListONames();
		}
		if(SecondryTargets != null)
			SecondryTargets.text = Translator.GetCurrentSubObjective();
		if(FlightGroupObject != null && SecondryTargetsTitle != null)
		{
			FlightGroupObject.gameObject.SetActive(Diary.HowManyAllyPilots() > 0);
			SecondryTargetsTitle.gameObject.SetActive(Diary.HowManyAllyPilots() == 0);
		}
		if(DateText != null)
			DateText.text = Diary.GetMissionDate();
		if(MissionsText != null)
			MissionsText.text = CharRec.TotalMissionsDone(GlobalVars.PlayerSellected).ToString();
		if(KillText != null)
			KillText.text = CharRec.RequestKIllCount(GlobalVars.PlayerSellected).ToString();
	}
	/// <summary>
	/// Leaves the briefing for the main menu.
	/// </summary>
	virtual public void BackButton()
	{
		UnityEngine.Application.LoadLevel("MainMenu");
	}
	/// <summary>
	/// Goes on to the current mission's level, picked by the type at the start of its mission line:
	/// 2 strafing, 1 bombing, otherwise a dogfight (the mobile dogfight scene off the desktop).
	/// </summary>
	virtual public void ContinueButton()
	{
		int missionType = Diary.GetMissionType();
		if(missionType == 2)
			LoadingScript.LoadLevel("StrafeTest");
		else if(missionType == 1)
			LoadingScript.LoadLevel("Bombing");
		else if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsPlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.WindowsEditor || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXPlayer)
			LoadingScript.LoadLevel("DogfightPrefabTest");
		else
			LoadingScript.LoadLevel("DogfightSceneMobile");
	}
	virtual public void OnGUI()
	{
	}
}
