/*
 * Fills one leaderboard row with a pilot name and a kill count, and shows or hides a line object
 * according to the third SetUp argument.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileTopTenPilotItem : MonoBehaviour
{
	public TextMesh pilotNameText;

	public TextMesh killsText;

	public GameObject deadLineObject;

	/// <summary>
	/// Each part is set only when assigned, so a prefab without a kills text or line object still
	/// shows the rest.
	/// </summary>
	public virtual void SetUp(string pilotName, int kills, bool isAlive)
	{
		if ((UnityEngine.Object)pilotNameText != (UnityEngine.Object)null)
		{
			pilotNameText.text = pilotName;
		}
		if ((UnityEngine.Object)killsText != (UnityEngine.Object)null)
		{
			killsText.text = kills.ToString();
		}
		if ((UnityEngine.Object)deadLineObject != (UnityEngine.Object)null)
		{
			deadLineObject.SetActive(isAlive);
		}
	}

	public virtual void Main()
	{
	}
}
