/*
 * Shows the alive or dead mesh to match the alive flag, applying any change on the next Update.
 */
using UnityEngine;

[System.Serializable]
public class EnemyLiveDeadSwitch : MonoBehaviour
{
	public bool alive = true;

	public GameObject aliveMesh;
	public GameObject deadMesh;
	
	bool lastAlive = true;
	
	public void Start()
	{
		// Starting opposite forces the first Update to apply the meshes.
		lastAlive = !alive;
	}
	
	public void Update()
	{
		SetAliveUpdate(alive);
	}
	
	public virtual void SetAlive(bool live)
	{
		alive = live;
	}
	
	
	void SetAliveUpdate(bool live)
	{
		if (lastAlive != live)
		{	
			if (aliveMesh != null)
				aliveMesh.SetActive(alive);
			if (deadMesh != null)
				deadMesh.SetActive(!alive);
			lastAlive = live;
		}	
	}
}
