using UnityEngine;

[System.Serializable]
///<summary>
///Bombing Attack Plane Controller
///To Master the movment of all the Attacker planes which the player encounters within the bombing map.
///</summary>
public class BombingAttackPlaneController : MonoBehaviour
{
	///<summary>
	///Forward Left Point, This is used to store a reference to the left spawn point for
	///forward attack planes. This position is used to lerp between the current 
	///position and this posion to get the placment in a forward position.
	///</summary>
	public Transform forwardLeftPoint;
	
	///<summary>
	///Forward Right Point, This is used to store a reference to the right spawn point for
	///forward attack planes. This position is used to lerp between the current 
	///position and this posion to get the placment in a forward position.
	///</summary>
	public Transform forwardRightPoint;
	
	///<summary>
	///Left Forward Point, This is used to store a reference to the left spawn point for
	///forward attack planes. This position is used to lerp between the current 
	///position and this posion to get the placment in a forward position.
	///</summary>
	public Transform leftForwardPoint;
	
	///<summary>
	///Left Rear Point, This is used to store a reference to the left spawn point for
	///forward attack planes. This position is used to lerp between the current 
	///position and this posion to get the placment in a forward position.
	///</summary>
	public Transform leftRearPoint;
	
	///<summary>
	///Right Forward Point, This is used to store a reference to the right spawn point for
	///forward attack planes. This position is used to lerp between the current 
	///position and this posion to get the placment in a forward position.
	///</summary>
	public Transform rightForwardPoint;
	
	///<summary>
	///Right Rear Point, This is used to store a reference to the right spawn point for
	///forward attack planes. This position is used to lerp between the current 
	///position and this posion to get the placment in a forward position.
	///</summary>
	public Transform rightRearPoint;
	
	///<summary>
	///Attack Planes, This is an array of prefabs which the script will use to place within
	///the bombing map.
	///</summary>
	public GameObject[] attackPlanes = new GameObject[0];
	
	///<summary>
	///This method is used to call for a specific plane type to be created within the map.
	///</summary>
	///<param name="planeType">Plane type is used to determin which plane is to be placed.</param>
	public virtual void  CreatePlane ( AttackPlaneDirections planeType  ){
		switch (planeType)
		{
			// Each direction uses its own pair of spawn markers, and values outside these three
			// create nothing.
			case AttackPlaneDirections.FORWARD:
				CreateForward();
				break;
			case AttackPlaneDirections.LEFT:
				CreateLeftSide();
				break;
			case AttackPlaneDirections.RIGHT:
				CreateRightSide();
				break;
			default:
				break;
		}
	}
	///<summary>
	///This method is used to create a forward movment attack plane.
	///</summary>
	private void  CreateForward (){
		if(forwardLeftPoint != null && forwardRightPoint != null && attackPlanes.Length > 0){
			float pos1 = Random.Range((float)0, (float)1);
			Vector3 creationPoint = Vector3.Lerp(forwardLeftPoint.position, forwardRightPoint.position, pos1);
			BombingAttackPlaneMover planeMover = this.CreatePlane(creationPoint) as BombingAttackPlaneMover;
			if(planeMover != null){
				// Planes spawned near one edge drift toward the middle and those in the central
				// third fly straight; at 0.2 a plane drifts right.
				if(pos1 < 0.33f){
					// A yaw of 180 points the plane toward negative z, and the bank on the root is
					// cleared.
					planeMover.SetUpPlane(180, BombingAttackPlaneMover.DriftDirection.RIGHT);
				}
				else if (pos1 > 0.66f){
					planeMover.SetUpPlane(180, BombingAttackPlaneMover.DriftDirection.LEFT);
				}
				else{
					planeMover.SetUpPlane(180, BombingAttackPlaneMover.DriftDirection.NONE);
				}
				if(planeMover.rotationRoot != null){
					Vector3 rootAngles = planeMover.rotationRoot.localEulerAngles;
					rootAngles.z = 0;
					planeMover.rotationRoot.localEulerAngles = rootAngles;
				}
			}
		}
	}
	
	///<summary>
	///This method is used to create a left side moving plane.
	///</summary>
	private void  CreateLeftSide (){
		if(leftForwardPoint != null && leftRearPoint != null && attackPlanes.Length > 0){
			float pos1 = Random.Range((float)0, (float)1);
			Vector3 creationPoint = Vector3.Lerp(leftForwardPoint.position, leftRearPoint.position, pos1);
			BombingAttackPlaneMover planeMover = this.CreatePlane(creationPoint) as BombingAttackPlaneMover;
			if(planeMover != null){
				// A yaw of 135 with a 45 degree bank for the left side, mirrored as 225 and -45 on
				// the right.
				planeMover.SetUpPlane(135, BombingAttackPlaneMover.DriftDirection.NONE);
				if(planeMover.rotationRoot != null){
					Vector3 rootAngles = planeMover.rotationRoot.localEulerAngles;
					rootAngles.z = 45f;
					planeMover.rotationRoot.localEulerAngles = rootAngles;
				}
			}
		}
	}
	
	///<summary>
	///This method is used to create a right side moving plane.
	///</summary>
	private void  CreateRightSide (){
		if(rightForwardPoint != null && rightRearPoint != null && attackPlanes.Length > 0){
			float pos1 = Random.Range((float)0, (float)1);
			Vector3 creationPoint = Vector3.Lerp(rightForwardPoint.position, rightRearPoint.position, pos1);
			BombingAttackPlaneMover planeMover = this.CreatePlane(creationPoint) as BombingAttackPlaneMover;
			if(planeMover != null){
				planeMover.SetUpPlane(225, BombingAttackPlaneMover.DriftDirection.NONE);
				if(planeMover.rotationRoot != null){
					Vector3 rootAngles = planeMover.rotationRoot.localEulerAngles;
					rootAngles.z = -45f;
					planeMover.rotationRoot.localEulerAngles = rootAngles;
				}
			}
		}
	}
	//pos  		:  	The position of where to place the prefab in the game
	//plane  	:  	Used to grab a random prefab of the set number of prefabs attached to the scrpt
	///<summary>
	///Base method to create the attack plane prefabs
	///</summary>
	///<param name="pos">position to place the attack plane prefabs</param>
	private BombingAttackPlaneMover CreatePlane ( Vector3 pos  ){	
		// The callers check that the array is not empty before this point; a null entry returns
		// null and nothing is set up.
		GameObject plane = attackPlanes[Random.Range(0, attackPlanes.Length)];
		if(plane != null){
			GameObject newPlane = Instantiate(plane, pos, Quaternion.identity) as GameObject;
			if(newPlane != null){
				// The prefab needs a BombingAttackPlaneMover on its root; otherwise the plane
				// still spawns but gets no setup.
				return newPlane.GetComponent<BombingAttackPlaneMover>() as BombingAttackPlaneMover;
			}
		}
		return null;
	}
}
