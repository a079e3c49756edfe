using UnityEngine;

[System.Serializable]
///<summary>
///Bombing Attack Spawn Point, This script is used to
///spawn an attack point within the bombing level at the predetermined 
///locations when the player has passed a set distance away from the 
///spawn point. It will then launch an attack plane into the game before destroying itself.
///</summary>
public class BombingAttackSpawnPoint : MonoBehaviour
{
	///<summary>
	///Plane type is used to dertermin what movment and position 
	///an atack plane is to be spawned on.
	///</summary>
	public AttackPlaneDirections planeType = AttackPlaneDirections.FORWARD;
	///<summary>
	///Launch plane distance, the distance the plane should be from the player when the
	///attack plane is to be launched.
	///</summary>
	public float launchPlaneDist = 10;
	private GameManager gameMngr;
	private bool launchAttacker;
	
	///<summary>
	///Start, Used to fire any initial code before 
	///update
	///Used By: unity.
	///</summary>
	public virtual void Start ()
	{
		GetGamgameManager();
	}
	
	///<summary>
	///Update
	///Used to check for the distance away from the player and launch the attack plane
	///when its distance away has pasted the stated "Launch Plane Distance"
	///
	///This script will then destroy itself when the plane has been spawned at the 
	///start point,
	///Used By: Unity
	///</summary>
	public virtual void Update ()
	{
		// Once in range the spawn keeps trying every frame until a controller exists, then
		// destroys itself.
		if(launchAttacker)
		{
			CreateAirAttacker();
		}
		// The first call only fetches the manager, so one frame always passes before the distance
		// check.
		if(!GetGamgameManager() || launchAttacker)
		{
			return;
		}
		if(gameMngr.playerTrans != null)
		{
			// Only horizontal distance counts; height is ignored.
			if(Vector3.Distance(new Vector3(transform.position.x,0,transform.position.z), new Vector3(gameMngr.playerTrans.position.x,0, gameMngr.playerTrans.position.z)) < launchPlaneDist)
			{
				launchAttacker = true;
			}
		}
	}
	
	///<summary>
	///Create Attacker
	///Used to Create the attack plane throught the BombingAttackPlaneController
	///Into the game
	///</summary>
	private void  CreateAirAttacker (){
		var controller = FindObjectOfType(typeof(BombingAttackPlaneController)) as BombingAttackPlaneController;
		if(controller != null ){
			controller.CreatePlane(planeType);
			Destroy(gameObject);
		}
	}
	
	///<summary>
	///Gets the instance of the game manager and stores it within the script instance,
	///Returns: Boolien Value
	///</summary>
	private bool GetGamgameManager ()
	{
		// Returns false on the frame it fetches, even when the fetch works.
		if(gameMngr == null)
		{
			gameMngr = GameManager.GetInstance();
			return false;
		}
		return true;
	}
}
