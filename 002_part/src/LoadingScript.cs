/*
 * A level is loaded through an intermediate scene named "Loading". The static LoadLevel stores the
 * target and opens that scene. The scene's instance then starts loading the target asynchronously
 * and animates the dots on a text mesh.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingScript : MonoBehaviour
{
	public void Start () 
	{
		StartCoroutine(this.LoadLevel());
	}
	
	public GUISkin newSkin 	  = null;
	public TextMesh LoadingText = null;
	
	public static string TargetLVL = string.Empty;
	public static string LoadingTarget = string.Empty;
	
	public string DotState = string.Empty;
	public float  Timer = 0;
	
	/// <summary>
	/// After the first second, Timer loops from 0.2 to 1.0. It shows no dots up to 0.4, then one,
	/// two and three dots every 0.2 seconds.
	/// </summary>
	public void Update () 
	{
		this.Timer += Time.deltaTime;
		
		if(this.Timer <= 0.4f)
		{
			DotState = string.Empty;
		}		
		if(this.Timer > 0.4f)
		{
			this.DotState = ".";
		}
		if(this.Timer > 0.6f)
		{
			this.DotState = "..";
		}
		if(this.Timer > 0.8f)
		{
			this.DotState = "...";
		}
		if(this.Timer > 1f)
		{
			this.Timer = 0.2f;
		}
	}
	
	public IEnumerator LoadLevel()
	{
		AsyncOperation async = Application.LoadLevelAsync(TargetLVL);
		yield return async.isDone;	
	}
	
	public void OnGUI()
	{
		GUI.skin = this.newSkin;
		if(this.Timer > 0.2f)
		{
			this.LoadingText.text = "Loading" + this.DotState;
		}
	}	
	
	public static void LoadLevel(string LoadTarget)
	{	
		TargetLVL = LoadTarget;
		Application.LoadLevel("Loading");
	}
}
