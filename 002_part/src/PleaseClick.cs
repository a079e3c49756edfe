/*
 * Shows a translated continue prompt at the bottom of the screen once 3 seconds have passed since
 * the component was enabled, and fades it in by raising the GUI alpha. Until then the GUI alpha is
 * held at 0.
 */
using UnityEngine;

 [System.Serializable]
 public class PleaseClick : MonoBehaviour
{
	public float FadeEffect;
	public GUISkin newSkin;
	public Texture2D PleaseClickButton;
	float CountDown = 3f;
	
	public float Scale = .89f;
	public float ScaleOffset;

	public virtual void OnEnable (){
		CountDown = 3;
		FadeEffect = 0;
	}
	public virtual void Update (){

		CountDown -= Time.deltaTime;
		
	}
	public virtual void  OnGUI (){
		
		
		
		GUI.skin = newSkin;
		if(CountDown <= 0)
		{
			// Alpha rises by twice the frame time on each GUI call and reaches 1 after about half
			// a second; OnGUI can run several times per frame, which makes it rise faster.
			FadeEffect += Time.deltaTime * 2f;
			float xt = FadeEffect;
			Color fffff = GUI.color;
			fffff.a = xt;
			GUI.color = fffff;
			GUI.Label(new Rect(Screen.width * .0f, Screen.height * .9f, Screen.width * 1f, Screen.height * .1f) ,Translator.GetText("#Continue"));
		}
		else
		{
			int xg = 0;
			Color f2f = GUI.color;
			f2f.a = xg;
			GUI.color = f2f;
		}
		
	}
	public virtual void  Main (){}
	
}
