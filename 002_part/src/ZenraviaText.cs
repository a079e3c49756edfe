using UnityEngine;

[System.Serializable]
public class ZenraviaText : MonoBehaviour
{
	static public int ZenraviaState = 0;
	
	// Use this for initialization
	public void  Start ()
	{
	}
	
	// Update is called once per frame
	public void  Update ()
	{
	}
	
	public void  OnGUI ()
	{
		// Any click anywhere passes the tutorial, saves and goes to the main menu.
		if ( GUI.Button(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1), "OK" ) )
		{
			CharRec.PassedTutorial(GlobalVars.PlayerSellected);
			CharRec.SaveToPreffs();
			Application.LoadLevel("MainMenu");
		}
	}
}
