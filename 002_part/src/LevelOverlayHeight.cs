using UnityEngine;

[System.Serializable]
public class LevelOverlayHeight : MonoBehaviour {
	public Transform PlayerPlaneLoc;//The player plane to track
	// Use this for initialization
	
	void Start () {
	}
		
	public void Update () {
		// Above height 100 the overlay eases up toward 15 and stops once it passes 14; below that
		// it eases toward 0 and stops under 1.
		if(PlayerPlaneLoc.position.y > 100){
			
			if(transform.position.y < 14){
				// Lerp factor deltaTime * 0.5 gives a slow, frame-rate-scaled approach that slows
				// further as the target is neared.
				var Newpoint = Mathf.Lerp(transform.position.y, 15, Time.deltaTime * 0.5f); //Move new top level with player, too low and its a lot of bandwidth, too high and we cant see any clouds. So scale the view..
				var FinalPoint = transform.position;
				FinalPoint.y = Newpoint;
				transform.position = FinalPoint;
			}
		}else{
			if(transform.position.y > 1){
				var NewpointLow = Mathf.Lerp(transform.position.y, 0, Time.deltaTime * 0.5f);
				var FinalPointLow = transform.position;
				FinalPointLow.y = NewpointLow;
				transform.position = FinalPointLow;
			}
		}
	
	}
}
