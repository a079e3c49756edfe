/*
 * Pushes its alive flag to several material switchers and spawns an explosion at the anchor each
 * time the flag changes.
 */
using UnityEngine;

[System.Serializable]
public class EnemyLiveDeadSwitchMultiMateral : MonoBehaviour
{
	public bool alive = true;
	/// <summary>
	/// Starts false, so a flag that starts true also triggers this on the first Update, explosion
	/// included.
	/// </summary>
	bool lastLive = false;
	
	public EnemyLiveDeadSwitchMateral[] switchers = new EnemyLiveDeadSwitchMateral[0];
	
	public Transform explostionAnchor;
	public GameObject explostionPrefab;
	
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
		foreach (EnemyLiveDeadSwitchMateral mater in switchers)
		{
			if (mater != null)
				mater.alive = live;
		}
		
		if (explostionAnchor != null && explostionPrefab != null)
		{
			GameObject explosChild = Instantiate(explostionPrefab, explostionAnchor.position, explostionAnchor.rotation) as GameObject;
			explosChild.transform.parent = explostionAnchor;
		}
	}
}
