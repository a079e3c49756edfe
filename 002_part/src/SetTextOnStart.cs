/*
 * Runs GetTranslation once at start, with no per-frame refresh.
 */
using UnityEngine;
[System.Serializable]
public partial class SetTextOnStart : MonoBehaviour
{
	public string TextTarget = "";
	public void Start ()
	{
		this.GetTranslation();
	}
}
