/*
 * Swaps a renderer's material between alive and dead versions whenever the alive flag changes,
 * checked each Update.
 */
using UnityEngine;

[System.Serializable]
public class EnemyLiveDeadSwitchMateral : MonoBehaviour
{
	public bool alive = true;
	
	public Material aliveMat;
	public Material deadMat;
	
	public Renderer targetRenderer;
	
	/// <summary>
	/// Starts false, so an initially alive object gets its alive material on the first Update.
	/// </summary>
	bool lastLive = false;
	
	
	public void Start()
	{

	}
	
	public void Update()
	{
		if (alive != lastLive)
			SetAlive(alive);
		lastLive = alive;
	}
	
	void SetAlive(bool live)
	{
		if (live == true && targetRenderer != null && aliveMat != null)
			targetRenderer.material = aliveMat;
		 
		if (live == false && targetRenderer != null && deadMat != null)
			targetRenderer.material = deadMat;
	}
}
