/*
 * Loops the bodyAnimation textures on a renderer at FramesPerSecond. frameRefferance restarts at 0
 * once the index passes the last frame. At 15 fps, 0.5 s selects frame 7.
 */
using UnityEngine; 

[System.Serializable()]
public class ZenraviaSceneOtherGuys : MonoBehaviour
{
	public Renderer zenraviaRenderer;
	public Texture2D[] bodyAnimation;
	public float FramesPerSecond = 15;
	public float frameRefferance =0;

	public virtual void Start() 
	{

	}

	public virtual void Update() 
	{
		if(GlobalVars.BuildDevice () != buildDevices.PC)
		{
			
		}



		if (frameRefferance == 0)
		{
			zenraviaRenderer.material.mainTexture = bodyAnimation[0];
		}
		else
		{
			int FrameTarg = (int)(frameRefferance * FramesPerSecond);

			if (bodyAnimation.Length > FrameTarg)
			{
				zenraviaRenderer.material.mainTexture = bodyAnimation[FrameTarg];
			}
			else
			{
				// The reset update keeps the previous texture, and playback resumes from frame 0
				// on the next update.
				frameRefferance = 0;
			}
		}

		frameRefferance += Time.deltaTime;
	}
}
