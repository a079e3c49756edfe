/// <summary>
/// Copies ScoreCalc.LevelConclusionText into this object's TextMesh once, at start.
/// </summary>
[System.Serializable]
public class commentsText : UnityEngine.MonoBehaviour {
	public void Start()
	{
		this.GetComponent<UnityEngine.TextMesh>().text = ScoreCalc.LevelConclusionText;
	}
	public void Update()
	{
	}
}
