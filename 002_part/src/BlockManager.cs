/*
 * Marks a level block whose activity can be managed by distance. Start records the block's
 * position and z, measures its deepest child renderer, and turns a viewport point at the camera's
 * far clip plane into a world-space z removal threshold. LevelBlockEnableManager reads
 * allowBlockManagement and staticZPos, and CheckDestroy destroys the block once it has passed the
 * threshold.
 */
using UnityEngine;

[System.Serializable]
public class BlockManager : MonoBehaviour {
	
	LevelBlockManager blockManager = null;
	GameManager gameManager = null;
	public Vector3 startingPos = new Vector3();
	Camera mainCam = null;
	public Vector3 deleteOffset = new Vector3(0 , 0, 0);
	
	public bool allowBlockManagement = false;
	
	public float staticZPos = 0;
	
	private Transform thisTrans = null;
	
	private float removePointWorldspace = 0;
	
	public void Start()
	{
		startingPos = transform.position;
		blockManager = LevelBlockManager.GetInstance();
		
		// Without a camera on the block manager, the removal point stays at 0.
		if(blockManager.mainCam != null)
			removePointWorldspace = blockManager.mainCam.ViewportToWorldPoint(new Vector3(1,-1.5f,blockManager.mainCam.farClipPlane)).z;
	
		// Called here to look up and cache the GameManager before the first pause check.
		CheckPaused();
		
		Renderer[] childRenderers = GetComponentsInChildren<Renderer>() as Renderer[];
		if(childRenderers.Length == 0)
			deleteOffset = new Vector3(0 , 0, 0);
		else
		{
			deleteOffset = new Vector3(0 ,0, 0);
			foreach(Renderer rend in childRenderers)
			{
				if(rend.bounds.size.z > deleteOffset.z)
					deleteOffset.z = rend.bounds.size.z;
			}
		}
		
		thisTrans = transform;
		staticZPos = gameObject.transform.position.z;
	}
	
	public void CheckDestroy()
	{
		bool destory = false;
		
		if(thisTrans.position.z + deleteOffset.z <= removePointWorldspace)
		{
			destory = true;
		}
		
		if(destory)
			Destroy(gameObject);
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
