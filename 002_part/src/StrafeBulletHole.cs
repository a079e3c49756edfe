/*
 * Each frame it returns early when no GameManager instance exists, then tests the pause state and
 * the shouldUpdate flag.
 */
using UnityEngine;

[System.Serializable]
public class StrafeBulletHole : MonoBehaviour
{
	public bool shouldUpdate = false;
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update () 
	{
		if(!GameManager.GetInstance()) { return; }
		
		if(!GameManager.GetInstance().GetPaused() && this.shouldUpdate)
		{
		}
	}
}
