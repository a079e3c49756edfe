/*
 * Plays a breathing cycle by ping-ponging through the bodyAnimation textures at FramesPerSecond.
 * frameRefferance rises until the index passes the last frame, then holds for one second. It then
 * falls back toward frame 0 and rises again.
 */
using UnityEngine; 

[System.Serializable()]
public class ZenraviaBreathing : MonoBehaviour
{
	public Renderer zenraviaRenderer;
	public Texture2D[] bodyAnimation;
	public bool playinForwards = true;
	public float FramesPerSecond = 15;
	public float frameRefferance =0;
	public float pauseTime =0;

	public virtual void Start() 
	{
		if(GlobalVars.BuildDevice () != buildDevices.PC)
		{

		}
	}

	public virtual void Update() 
	{
		if (pauseTime <= 0)
		{
			if (frameRefferance == 0)
			{
				zenraviaRenderer.material.mainTexture = bodyAnimation[0];
			}
			else
			{
				// At 15 fps with 10 frames, a reference of 0.7 s gives index 10. That is past the
				// end, so the one-second pause starts and the direction reverses.
				int FrameTarg = (int)(frameRefferance * FramesPerSecond);
				
				if (playinForwards ==true)
				{
					if (bodyAnimation.Length > FrameTarg)
					{
						zenraviaRenderer.material.mainTexture = bodyAnimation[FrameTarg];
					}
					else
					{
						playinForwards = false;
						pauseTime = 1;
					}
				}
				else
				{
					if (FrameTarg > 0)
					{
						// The first frames back still compute an index past the end, so it is held
						// at the last frame.
						if (bodyAnimation.Length <= FrameTarg)
						{
							FrameTarg = bodyAnimation.Length -1;
						}
						zenraviaRenderer.material.mainTexture = bodyAnimation[FrameTarg];
					}
					else
					{
						// When the index reaches 0, below 1/15 s, direction flips forwards and the
						// texture is left unchanged for this update.
						playinForwards = true;
					}
				}
			}

			if (playinForwards ==true)
			{
				frameRefferance += Time.deltaTime;
			}
			else
			{
				frameRefferance -= Time.deltaTime;
			}
		}
		else
		{
			// While paused, neither the texture nor frameRefferance changes.
			pauseTime -= Time.deltaTime;
		}
	}


}
