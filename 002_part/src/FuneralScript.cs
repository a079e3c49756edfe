/*
 * This runs the scene shown after a pilot is lost. It picks one of two funeral displays and fades
 * the scene in from an overlay. It then waits for a tap or the OK or shoot input, fades out, and
 * loads the next scene. The static flags are set before this scene loads and decide both the
 * display and where the game goes next.
 */
using UnityEngine;

[System.Serializable]
public class FuneralScript : MonoBehaviour
{
	public Transform Funeral01;
	public Transform Funeral02;
	public Transform FuneralAnim;
	static public bool FuneralNotDismissal = false;
	static public string LostName=string.Empty;
	static public bool funeralOriginal = true;
	
	// Use this for initialization
	public void  Start ()
	{
		BindingTest.UpdateButtonBits();
		if( FuneralNotDismissal == false)
		{
			FuneralAnim.gameObject.SetActive(false);
		}
		else
		{
			// Random.Range with integers excludes 10, so results 6 to 9 hide the first display, a
			// 4 in 10 chance. funeralOriginal records which display stayed.
			if( Random.Range(0,10) > 5 )
			{
				Funeral01.gameObject.SetActive(false);
				funeralOriginal = false;
			}
			else
			{
				Funeral02.gameObject.SetActive(false);
				funeralOriginal = true;
			}
		}
	}
	
	public float Timer = 0;
	
	public bool EndTriggered = false;
	public float FadeLvl = 1;
	public Texture2D FadeInPic;

		public GUISkin newSkin;
		
		public bool MenuOkDown = false;

	// Update is called once per frame
	public void  Update ()
	{
		if( BindingTest.ButtonDownGet(InputRequest.MenuNavOk) || BindingTest.ButtonDownGet(InputRequest.SHOOT) )
			MenuOkDown=true;
		
		BindingTest.UpdateButtonBits();
		Timer+= Time.deltaTime;
		

		
		if( FuneralNotDismissal == true ) //Show rep
		{
			ZenraviaScenes.NewRepromand = false;
		}
		
		else
		{
				Application.LoadLevel("ZenraviaScenes");
				ZenraviaScenes.ZenraviaState = 6;
		}
		
			// FadeLvl starts at 1 and falls by one per second until the overlay is clear. After a
			// tap it rises back to 1, over about a second, and only then does LoadMenu run.
			if( EndTriggered == true )
			{
				if( FadeLvl < 1 )
				{
					FadeLvl += Time.deltaTime;
				}
				else
					LoadMenu();
			}
			
			else
			{
				if( FadeLvl > 0 )
				{
					FadeLvl -= Time.deltaTime;
				}
			}
	}
	
	public void LoadMenu()
	{
		if( FuneralNotDismissal == true ) //Show rep
			Application.LoadLevel("PlayerDiedRevert");
		else
		{
			Application.LoadLevel("ZenraviaScenes");
			ZenraviaScenes.ZenraviaState = 6;
		}
	}
	
	public void  OnGUI ()
	{
		GUI.skin = newSkin;
		if ( GUI.Button(new Rect(Screen.width*0,Screen.height*0,Screen.width*1,Screen.height*1), string.Empty) || MenuOkDown == true )
		{
			EndTriggered = true;
		}
		
		// FadeLvl becomes the overlay's alpha: at 1 the scene is fully hidden, and at 0 it is
		// fully shown.
		float alpha = FadeLvl;
		Color col = GUI.color;

		col.a = alpha;
		GUI.color = col;

		GUI.DrawTexture(new Rect(0,0,Screen.width*1,Screen.height*1), FadeInPic );
	}
}
