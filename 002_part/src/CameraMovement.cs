/*
 * Eases the camera's z toward the negative of LevelBlockManager.blockOffset.z on each unpaused
 * frame, leaving x and y alone, and retries the singleton lookups until they succeed.
 */
using UnityEngine;

[System.Serializable]
public class CameraMovement : MonoBehaviour {
	
	LevelBlockManager blockManager = null;
	GameManager gameManager = null;
	public Vector3 startingPos = new Vector3();
	private Transform thisTrans = null;
	
	private float startTime = 0;
	
	private float lastFrameTime = 0;
	
	
	
	public void Start()
	{
		startingPos = transform.position;
		blockManager = LevelBlockManager.GetInstance();
		thisTrans = transform;
		
		startTime = Time.time;
		
		lastFrameTime = Time.deltaTime;
	}
	
	public void Update()
	{
		if(blockManager == null)
			blockManager = LevelBlockManager.GetInstance();
		
		if(CheckPaused())
			return;
		
		if(blockManager != null)
		{
			// This is seconds since Start divided by the previous frame's delta, and SmoothStep
			// clamps it to 0..1. For example, 0.008 s elapsed with a 0.016 s frame gives 0.5, and
			// from one frame onward the camera sits on the target.
			float correctedTime = (Time.time - startTime) / lastFrameTime;
			
			thisTrans.position = thisTrans.position.SetPosZ(Mathf.SmoothStep(thisTrans.position.z,-blockManager.blockOffset.z,  correctedTime));
			
			lastFrameTime = Time.deltaTime;
		}
			
		
		
		
	}
	
	public bool CheckPaused()
	{
		if(gameManager == null)
			gameManager = GameManager.GetInstance();
		
		if(gameManager != null)
			return gameManager.GetPaused();
		else
			return false;
	}
}
