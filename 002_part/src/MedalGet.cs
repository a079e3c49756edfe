/// <summary>
/// Shows the name of the medal just awarded on a text mesh, then counts down TimerTillDone and
/// returns to the roster menu. The static MedalGotType is set elsewhere and picks which of the
/// inspector texts is shown; it is cleared before the menu loads.
/// </summary>
[System.Serializable]
public class MedalGet : UnityEngine.MonoBehaviour {
	[System.NonSerialized]
	static public int MedalGotType = 0;
	public static class MedalGotTypes { public const int none = 0; }
	public System.Single TimerTillDone	= 0.0f;
	public System.String backerMedalText	= "";
	public System.String militaryCrossText	= "";
	public System.String croixDeGuerreText	= "";
	public System.String distinguishedServiceText	= "";
	public System.String legionDeHonourText	= "";
	public System.String victoriaCrossText	= "";
	public UnityEngine.TextMesh medalNameText	= null;
	public void Start()
	{
		UnityEngine.MonoBehaviour.print((MedalGet.MedalGotType + "-GOT"));
		SetMedalText();
	}
	public void Update()
	{
		TimerTillDone -= UnityEngine.Time.deltaTime;
		// The test is !(> 0), so a timer left at its default 0 finishes on the first frame.
		// MedalGotType is reset first so the next load of this scene starts from none.
		if (!(TimerTillDone > 0))
		{
			MedalGet.MedalGotType = MedalGotTypes.none;
			UnityEngine.Application.LoadLevel("RosterMenu");
		}
	}
	virtual public void SetMedalText()
	{
		if ((medalNameText != null))
		{
			int valueVar0 = MedalGet.MedalGotType;
			// Codes 1 to 5 and 10 each pick one text. Any other code, including 0, leaves the mesh
			// text as it was.
			if ((valueVar0 == 1))
			{
				medalNameText.text = militaryCrossText;
			}
			else if ((valueVar0 == 2))
			{
				medalNameText.text = croixDeGuerreText;
			}
			else if ((valueVar0 == 3))
			{
				medalNameText.text = distinguishedServiceText;
			}
			else if ((valueVar0 == 4))
			{
				medalNameText.text = legionDeHonourText;
			}
			else if ((valueVar0 == 5))
			{
				medalNameText.text = victoriaCrossText;
			}
			else if ((valueVar0 == 10))
			{
				medalNameText.text = backerMedalText;
			}
		}
	}
}
