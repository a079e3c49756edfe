/// <summary>
/// Holds a text and a target TextMesh; Start does nothing with them.
/// </summary>
[System.Serializable]
public class TutorialTextPrinter : UnityEngine.MonoBehaviour {
	public System.String TextToBeUsed	= "";
	public UnityEngine.TextMesh TextMeshTarget	= null;
	public void Start()
	{
	}
}
