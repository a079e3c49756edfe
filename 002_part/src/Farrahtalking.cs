/*
 * Animates a face by swapping textures on a renderer. While timeTillIdle is positive it plays the
 * talking frames, and otherwise the idle frames, at FramesPerSecond. frameRefferance is the clock
 * for the current clip. Once idle, a random countdown of 5 to 9 whole seconds resets that clock so
 * the idle clip plays again.
 */
using UnityEngine; 

[System.Serializable()]
public class Farrahtalking : MonoBehaviour
{	
	public Renderer zenraviaRenderer;
	public Texture2D[] faceStatesTalking;
	public Texture2D[] faceStatesIdle;
	public float timeTillIdle;
	public float FramesPerSecond = 15;
	public float frameRefferance=0;
	public float timeTillBlink = 0;

	public virtual void Start() 
	{
		if(GlobalVars.BuildDevice () != buildDevices.PC)
		{
			
		}
	}

	public virtual void Update() 
	{
		if (frameRefferance == 0) 
		{
			if (timeTillIdle > 0) 
			{
				zenraviaRenderer.material.mainTexture = faceStatesTalking [0];
			} 
			else 
			{
				zenraviaRenderer.material.mainTexture = faceStatesIdle [0];
			}
		}
		else 
		{
			// At 15 fps, a frameRefferance of 0.4 s selects frame 6.
			int FrameTarg = (int)(frameRefferance * FramesPerSecond);
			
			if (timeTillIdle > 0)
			{
				if (faceStatesTalking.Length > FrameTarg)
				{
					zenraviaRenderer.material.mainTexture = faceStatesTalking[FrameTarg];
				}
				else
				{
					// Resetting the clock loops the talking clip back to its start while talking
					// lasts.
					frameRefferance = 0;
				}
			}
			else
			{
				if (faceStatesIdle.Length > FrameTarg)
				{
					zenraviaRenderer.material.mainTexture = faceStatesIdle[FrameTarg];
				}
				else
				{
					// The idle clip does not loop; it holds frame 0 until the blink countdown
					// resets frameRefferance.
					zenraviaRenderer.material.mainTexture = faceStatesIdle[0];
				}
			}
		}
		timeTillIdle -= Time.deltaTime;
		frameRefferance += Time.deltaTime;

		if (timeTillIdle <= 0)
		{
			timeTillBlink -= Time.deltaTime;

			if (timeTillBlink <= 0)
			{
				// Random.Range with int arguments excludes the maximum, so this gives 5 to 9
				// seconds.
				timeTillBlink = Random.Range(5, 10);
				frameRefferance = 0;
			}
		}
	}

	
}
