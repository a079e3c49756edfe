/// <summary>
/// Polls F1 and F2 each frame, but holding either key does nothing.
/// </summary>
[System.Serializable]
public class TestingHotkeys : UnityEngine.MonoBehaviour {
	public System.Boolean KeysActive	= false;
	public void Start()
	{
	}
	public void Update()
	{
		if (UnityEngine.Input.GetKey("F1"))
		{
		}
		if (UnityEngine.Input.GetKey("F2"))
		{
		}
	}
}
