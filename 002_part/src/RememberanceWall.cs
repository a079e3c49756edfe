/*
 * Scrolls the camera rig down a memorial wall at 10 units per second and fades a full-screen
 * overlay out at the start, then back in once the wall has scrolled past, and finally loads
 * MainMenu. Height starts as the wall's rendered height plus 20, so a wall 80 units high gives 100
 * units, or 10 seconds.
 */
using UnityEngine;

 [System.Serializable]
 public class RememberanceWall : MonoBehaviour
{
 	public TextMesh MemorialText;
	public float Height;
	public Transform CamMove;
	
	
	/// <summary>
	/// State 0 fades the overlay from FadeAmmount 1 down to 0, state 1 holds it there, and state 2
	/// fades it back to 1 and then loads MainMenu.
	/// </summary>
	public int FadeState;//1 is out 2 is back to menu
	public float FadeAmmount = 1;
	public Texture2D FadeOutText;
	public virtual void Start (){
		Memorial.LoadStrings();
		Height = gameObject.renderer.bounds.size.y + 20;
	}
 	public virtual void Update (){
 		Vector3 lp = CamMove.position;
		lp.y = CamMove.position.y - (Time.deltaTime * 10);
		CamMove.position = lp;
		Height -= Time.deltaTime * 10;
		
		
		if(Height <= 0)
			FadeState = 2;
		
		if(FadeState == 0)
		{
			if(FadeAmmount <= 0)
			{
				FadeState = 0;
				FadeState = 1;
			}
			else
				FadeAmmount -= Time.deltaTime;
			
		}
		
		if(FadeState == 2)
		{
			if(FadeAmmount >= 1 )
				Application.LoadLevel("MainMenu");
			else
				FadeAmmount += Time.deltaTime;
		}
	}
	public virtual void  OnGUI (){
		GUI.color = new Color(1f, 1f, 1f,FadeAmmount);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),FadeOutText);
	}
	public virtual void Main (){}
	
}
