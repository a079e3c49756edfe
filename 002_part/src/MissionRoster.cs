/// <summary>
/// An empty behaviour: its Start and Update callbacks do nothing.
/// </summary>
[System.Serializable]
public class MissionRoster : UnityEngine.MonoBehaviour {
	public void Start()
	{
	}
	public void Update()
	{
	}
}
