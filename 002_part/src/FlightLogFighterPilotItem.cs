/*
 * Holds the text meshes for one pilot's row in the flight log.
 */
using System;
using UnityEngine;

[Serializable]
public class FlightLogFighterPilotItem: MonoBehaviour
{
	public TextMesh nameText;
	public TextMesh killsText;
	public TextMesh statusText;
	public TextMesh balloonsText;
}
