using UnityEngine;
/// <summary>
/// Placeholder with no behaviour yet.
/// </summary>
[System.Serializable]
public class ProduceMissionInfo : MonoBehaviour
{
	// Use this for initialization
	public void Start ()
	{
	    
	}
	
	// Update is called once per frame
	public void Update ()
	{
	
	}
}
