using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
///<summary>
///Bombing Weather Manager
///This manager class is used to manage weather within the Bombing Scene
///</summary>
public class BombingWeatherManager : MonoBehaviour {
	public int maxNoOfClouds = 3;
	public float minTimeBetweenClouds = 2;
	public float maxTimeBetweenClouds = 2;
	
	public GameObject[] cloudPrefabs = new GameObject[0];
	public Transform cloudPlacementLow1;
	public Transform cloudPlacementLow2;
	public Transform cloudPlacementHigh1;
	public Transform cloudPlacementHigh2;
	private float currentTime = 0;
	private float currentTimeBetweenClouds;
	
	List<GameObject> currentClouds = new List<GameObject>();
	private GameManager gameManager;
	
	public virtual void  Start (){
		// Random.Range with floats includes both ends, so equal min and max give a fixed two
		// second gap.
		currentTimeBetweenClouds = Random.Range(minTimeBetweenClouds, maxTimeBetweenClouds);
	}
	
	public virtual void  Update (){
		//Check that the GameManger Is not NULL
		if(gameManager == null){
			gameManager = GameManager.GetInstance();
			if(gameManager == null){
				return;
			}
		}
		//Return if game is paused
		if(gameManager.GetPaused()){
			return;
		}
		
		// Destroyed clouds compare equal to null in Unity, so pruning them first lets the count
		// fall and frees room for new clouds.
		CheckForNull();
		
		//Check timers
		currentTime += Time.deltaTime;
		// The timer keeps running while the cloud limit is reached, so a cloud appears on the
		// first frame a slot frees up.
		if(currentTime > currentTimeBetweenClouds){
			//Check no of clouds
			if(currentClouds.Count < maxNoOfClouds){
				// An empty cloudPrefabs array makes Random.Range return 0 and the index throw.
				var newClod = Instantiate(cloudPrefabs[Random.Range(0, cloudPrefabs.Length)]) as GameObject;
				// Even odds between the low band and the high band; the position is a random point
				// on the line between that band's two markers.
				if(Random.Range(0,100) < 50){
					newClod.transform.position = Vector3.Lerp(cloudPlacementLow1.position, cloudPlacementLow2.position, Random.Range((float)0, (float)1));
				}
				else{
					newClod.transform.position = Vector3.Lerp(cloudPlacementHigh1.position, cloudPlacementHigh2.position, Random.Range((float)0, (float)1));
				}
					
				currentTimeBetweenClouds = Random.Range(minTimeBetweenClouds, maxTimeBetweenClouds);
				currentTime = 0;
				currentClouds.Add(newClod);
			}
		}
	}
	
	///<summary>Method is used to check for any null objects within the list and remove the, </summary>
	public virtual void  CheckForNull (){
		// List.Remove takes out only the first match, so one destroyed cloud is pruned per frame.
		currentClouds.Remove(null);
	}
}
