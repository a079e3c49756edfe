/*
 * Fills one roster row with a pilot's name, mission and kill counts and reprimands. The player's
 * row gets a text color and its background object.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileRosterPilotItem : MonoBehaviour
{
	public TextMesh pilotNameText;
	public Color playerPilotTextColor = Color.white;
	public TextMesh missionText;
	public TextMesh killsText;
	public TextMesh repromandsText;
	
	public GameObject backgroundObject;
	
	public virtual void SetUp( string pilotName, int missions, int kills, int noOfReprimands, bool isPlayer)
	{
		if ( pilotNameText != null )
		{
			pilotNameText.text = pilotName;
			if ( isPlayer )
			{
				pilotNameText.color = playerPilotTextColor;
			}
		}
		
		if ( missionText != null )
		{
			missionText.text = missions.ToString();
		}
		
		if ( killsText != null )
		{
			killsText.text = kills.ToString();
		}
		
		if ( repromandsText != null )
		{
			var starStr = string.Empty;
			// One R per reprimand, so 3 gives RRR; zero or a negative count gives empty text.
			for ( int i = 0; i < noOfReprimands; i++ )
			{
				starStr = starStr + "R";
			}
			
			repromandsText.text = starStr;
		}
		
		if ( backgroundObject != null )
		{
			backgroundObject.SetActive( isPlayer);
		}
	}
}
