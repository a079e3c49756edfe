/*
 * Streams level blocks in and out around the camera. After a short delay, GetBlocks collects each
 * found BlockManager with allowBlockManagement, deactivates it and sorts the list by staticZPos.
 * Update then moves two forward-only cursors through that sorted list, activating blocks ahead of
 * the camera and deactivating those behind it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelBlockEnableManager : MonoBehaviour 
{
	public Transform cameraTrans;
	
	public float extraViewDistance = 20;
	public float negativeViewDistance = 20;
	
	/// <summary>
	/// Index of the first block not yet enabled; every block before it has been activated once.
	/// </summary>
	private int currentEnabledToIndex = 0;
	
	/// <summary>
	/// Index of the first block not yet disabled. Blocks before it stay inactive, since neither
	/// cursor ever moves back.
	/// </summary>
	private int currentDiableIndexToIndex = 0;
	
	private System.Collections.Generic.List<BlockManager> levelBlocks = new System.Collections.Generic.List<BlockManager>();
	
	private bool setupCompleate = false;
	
	public IEnumerator Start()
	{
		yield return new WaitForSeconds(0.1f);
		
		StartCoroutine(GetBlocks());
	}
	
	public void Update()
	{
		if(setupCompleate)
		{
			if(cameraTrans != null)
			{
				UpdateEnablingBlocks();
				UpdateDisablingBlocks();
			}
		}

	}
	
	private void UpdateEnablingBlocks()
	{
		// Example: a camera z of 100 with extraViewDistance 20 enables each block whose staticZPos
		// is below 120, stopping at the first one that is not.
		float camPos = cameraTrans.position.z  + extraViewDistance;
		
		bool done = false;
			
		while(done == false)
		{
			if(currentEnabledToIndex < 0 || currentEnabledToIndex >= levelBlocks.Count)
			{
				done = true;
				break;
			}
			
			if(levelBlocks[currentEnabledToIndex].staticZPos < camPos)
			{
				levelBlocks[currentEnabledToIndex].gameObject.SetActive(true);
				
				currentEnabledToIndex ++;
			}
			else
			{
				done = true;
			}
		}
		
	}
	
	private void UpdateDisablingBlocks()
	{
		float camPos = cameraTrans.position.z - negativeViewDistance;
		
		bool done = false;
			
		while(done == false)
		{
			if(currentDiableIndexToIndex < 0 || currentDiableIndexToIndex >= levelBlocks.Count)
			{
				done = true;
				break;
			}
			
			if(levelBlocks[currentDiableIndexToIndex].staticZPos < camPos)
			{
				levelBlocks[currentDiableIndexToIndex].gameObject.SetActive(false);
				
				currentDiableIndexToIndex ++;
			}
			else
			{
				done = true;
			}
		}
		
	}
	
	IEnumerator GetBlocks()
	{
		if(levelBlocks.Count == 0)
		{
			BlockManager[] blocks = FindObjectsOfType(typeof(BlockManager)) as BlockManager[];
			int loopingPause = 0;
			
			for(int i = 0; i < blocks.Length; i++)
			{
				
				if( blocks[i] != null && blocks[i].allowBlockManagement)
				{
					levelBlocks.Add(blocks[i]);
					blocks[i].gameObject.SetActive(false);	
				}
				
				loopingPause ++;
				
				// Yields one frame after every 500 objects examined, whether kept or not, so
				// collection spreads over several frames.
				if(loopingPause >= 500)
				{
					loopingPause = 0;
					yield return null;
				}
				
			}
			
			
			levelBlocks.Sort(BlockSorter);
			
			// Set only after sorting, so Update does nothing while blocks are still being
			// gathered.
			setupCompleate = true;
		}
	}
	
	private int BlockSorter(BlockManager a, BlockManager b)
	{
		if(a != null && b != null)
			return a.staticZPos.CompareTo(b.staticZPos);
		else
			return 0;
	}
}
