using System;
using UnityEngine;

[System.Serializable]
public class LvlEnd : MonoBehaviour
{
    public GUISkin newSkin;
	
	
	public TextMesh DateText;
	
	public Transform DogfightingStuff;
	public Transform StrafingStuff;
	
	public TextMesh MissionText;
	public TextMesh BaseText;
	public TextMesh TypeText;
	public TextMesh COText;
	
	public TextMesh[] PilotsText;
	public TextMesh[] PilotKills;
	public TextMesh[] StatusText;
	
	public TextMesh StrafingPrimaryName;
	public TextMesh StrafingPrimaryHits;
	public TextMesh StrafingPrimaryPercent;
	public TextMesh StrafingName;
	public TextMesh StrafingHitRate;
	public TextMesh StrafingStatus;
	
	public TextMesh StrafingSubName;
	public TextMesh StrafingSubHits;
	public TextMesh StrafingSubPercent;
	
	public Transform HideSecObj;
	
	public bool EndedApplying=false;
	
	[System.NonSerialized]
    static public bool DogfightWon;
	
	[System.NonSerialized]
    static public bool Repromanded;
	
	public bool Over;
	
	virtual public void Update ()
	{
		BindingTest.UpdateButtonBits();
	}
	
	virtual public void Start ()
	{
		// The level type is set first so the button bits read afterwards use the menu bindings.
		BindingTest.CurrentLevelType = CurrentLevel.MenuBombingStrafing;
		
		print("CharacterCurrentRepp-   " + CharRec.GetRepromandsFormated(GlobalVars.PlayerSellected));
		BindingTest.UpdateButtonBits();
		// Saves the character record as soon as the end screen opens.
		CharRec.PlayerSaveData();
		EndedApplying = false;
		
	}
    
}
