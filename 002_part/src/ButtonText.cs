using UnityEngine;

/// <summary>
/// No behaviour; it only marks an object.
/// </summary>
[System.Serializable]
public class ButtonText : MonoBehaviour
{
	// Use this for initialization
	public void  Start ()
	{}
	
	// Update is called once per frame
	public void  Update ()
	{
	}
}
