/*
 * Plays a timed intro. A black overlay fades out over the first second. After six seconds
 * ScrollObject rises one unit per second, and after fifteen seconds the MainMenu scene loads.
 */
using UnityEngine;

[System.Serializable()]
public class DogfightIntro : MonoBehaviour
{
	public Texture2D BlackScreen;
	public float FadeAmmount = 1;
	public int FadePhase =0;
	public float Timer=0;
	public Transform ScrollObject;

	public virtual void Start()
	{

	}

	public virtual void Update()
	{
		Timer += Time.deltaTime;

		if (FadePhase == 0)
		{
			// FadeAmmount starts at 1 and drops by elapsed time, so the fade lasts about one
			// second; phase 1 stops it falling further.
			FadeAmmount -= Time.deltaTime;
			if (FadeAmmount <= 0)
			{
				FadePhase =1;
			}
		}

		if (Timer > 6)
		{
			Vector3 scrollPosition = ScrollObject.position;
			scrollPosition.y = scrollPosition.y + Time.deltaTime * 1;
			ScrollObject.position = scrollPosition;
		}

		// Timer is never reset, so once past 15 the load is requested every frame until the scene
		// changes.
		if (Timer > 15)
		{
			Application.LoadLevel("MainMenu");
		}
}
	public virtual void OnGUI()
	{
		GUI.color = new Color(1,1,1,FadeAmmount);
		GUI.DrawTexture (new Rect(Screen.width * 0, Screen.height*0,Screen.width*1,Screen.height*1), BlackScreen);
	}

}
