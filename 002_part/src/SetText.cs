/*
 * Reruns GetTranslation every frame as well as once at start.
 */
using UnityEngine;
[System.Serializable]
public partial class SetText : MonoBehaviour
{
	public string TextTarget = "";
	
	public void Start ()
	{
		this.GetTranslation();
	}
	
	public void Update ()
	{
		this.GetTranslation();
	}
}
