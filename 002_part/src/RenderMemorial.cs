/*
 * Lists every memorial entry (rank from kills, name, death date, missions, kills) in three text
 * columns, then scrolls the camera down past them and returns to the main menu. A full-screen
 * texture drawn with alpha FadeVar is the fade: it clears during the first two seconds and fills
 * again when the scroll ends, the player skips, or a short list's wait runs out.
 */
using UnityEngine;
[System.Serializable]
public class RenderMemorial : MonoBehaviour
{
	public TextMesh NameRank;
	public TextMesh Missions;
	public TextMesh Kills;
	
	public Transform CamObj;
	public Vector3 CamStartLoc;
	
	public float MemorialHeight = 0;
	public float MovementSpeed = 0;
	public float FadeVar = 1;
	public Texture2D FadeOutText;
	public bool Skipping = false;
	
	public GUISkin newSkin;
	
	public int NoOfPpl = 0;
	
	public float CountDownUnder4 = 2;
	
	public void Start()
	{
		NameRank.text = "";
		Missions.text = "";
		Kills.text = "";

		NoOfPpl = SaveLoadData.currentSaveData.Memorials.Count;
		for(int i=0; i < SaveLoadData.currentSaveData.Memorials.Count; i++)
		{
			NameRank.text += Translator.TranslateRank(SaveLoadData.currentSaveData.Memorials[i].Kills) + "   " + SaveLoadData.currentSaveData.Memorials[i].Name + "\n";
			NameRank.text += SaveLoadData.currentSaveData.Memorials[i].DeathDate + "\n\n";
			
			Missions.text += SaveLoadData.currentSaveData.Memorials[i].Missions.ToString() + "\n\n\n";
			
			Kills.text += SaveLoadData.currentSaveData.Memorials[i].Kills.ToString() + "\n\n\n";
		}
		
		// Height of the finished name column, used below to tell when the scroll has passed the
		// last entry.
		MemorialHeight = NameRank.renderer.bounds.size.y;
	}
	
	
	public void Update()
	{
		if(MovementSpeed < 5)
		{
			// Speed climbs 2.5 per second up to 5, taking 2 seconds; over those same 2 seconds
			// FadeVar drops 0.5 per second from 1 to 0.
			MovementSpeed += Time.deltaTime*2.5f;
			if(FadeVar > 0)
				FadeVar -= Time.deltaTime*0.5f;
		}
		
		// Only more than four entries scroll; with four or fewer the screen holds for
		// CountDownUnder4 seconds and then fades out.
		if(NoOfPpl > 4)
		{
			CamObj.position = new Vector3(CamObj.position.x,CamObj.position.y - (Time.deltaTime*MovementSpeed),CamObj.position.z);
		}
		else if(CountDownUnder4 <= 0)
		{
			FadeVar += Time.deltaTime*0.5f;
		}
		else
		{
			CountDownUnder4 -= Time.deltaTime;
		}
		
		
		if(CamObj.position.y < CamStartLoc.y - 42 - MemorialHeight)
		{
			FadeVar += Time.deltaTime*0.5f;
		}
		
		
		
		if(Skipping == true)
		{
			FadeVar += Time.deltaTime*0.5f;
		}
		
		
		if((Skipping == true) ||(CamObj.position.y < CamStartLoc.y - 42 - MemorialHeight))
		{
			if(FadeVar >= 1.0f)
			{
				Application.LoadLevel("MainMenu");
				
			}
		}
		
		// This exit at 1.1 also covers fade-outs started by the short-list countdown, which the
		// check above does not include.
		if(FadeVar >= 1.1f)
		{
			Application.LoadLevel("MainMenu");
			
		}
		
		//test to see if they clicked on the button that takes them out of it
		
		BindingTest.UpdateButtonBits();
		if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk) || BindingTest.ButtonDownGet(InputRequest.SHOOT) || BindingTest.ButtonDownGet(InputRequest.MenuNavCancel))
		{
			Skipping = true;
		}
	}
	
	public void OnGUI()
	{
		GUI.skin = newSkin;
		if(FadeVar <= 0)
		{
			if(GUI.Button(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), "")) 
    		{
        		Skipping = true;
    		}
		}
		
		GUI.color = new Color(1,1,1,FadeVar);
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),FadeOutText);
	}
}
