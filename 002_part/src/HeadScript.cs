using UnityEngine;

[System.Serializable]
public class HeadScript : MonoBehaviour {
	
	//Swivvels towards targets
	public float HeadTimer = 0.1f;//Essentially is a delay so it is not constantly targeting stuff.
	public Transform HeadSwivvel;
	public float maxAngle = 90;
	public Vector3  CurrTarg;
	public Vector3  RotationTarget;
	public bool OutofTargets;


	public void Start () {	
	}
	
	public void Update () {
		// While the global speed is zero the head neither turns nor looks for new targets, so it
		// freezes with the pause.
		if(DogfightController.GlobalSpeed != 0){
			var FinalRot = new Vector3();
		// Each axis uses LerpAngle so a step across 0/360 takes the short way round instead of
		// spinning the long way.
		FinalRot.x = Mathf.LerpAngle(HeadSwivvel.localEulerAngles.x,RotationTarget.x,Time.deltaTime * 4);
		FinalRot.y = Mathf.LerpAngle(HeadSwivvel.localEulerAngles.y,RotationTarget.y,Time.deltaTime * 4);
		FinalRot.z = Mathf.LerpAngle(HeadSwivvel.localEulerAngles.z,RotationTarget.z,Time.deltaTime * 4);
		
			HeadSwivvel.localEulerAngles = new Vector3(FinalRot.x,FinalRot.y,FinalRot.z);//Smooth rotate to set point.

		
		HeadTimer -= Time.deltaTime; //LESS CPU INTENSIVE! //This timer is used so we do not need to run the aiming loop so much, It is pretty CPU intensive!
		var Closest = new Vector3();
		// The search only runs when the timer reaches zero; the timer is never reset here, so
		// after the first run it searches every frame.
		if(HeadTimer <= 0){
			
			// 9999 on x marks that no target has been found yet; the first valid enemy replaces it
			// without a distance check.
			Closest = new Vector3(9999,0,0);//Target value
			
			GameObject[] gos ; //Finding game objects and seing which ones have the closest distances.. filtering
		    gos = GameObject.FindGameObjectsWithTag("Enemy"); 	
			if(gos.Length > 0){
				OutofTargets = false;
	        for(var i = 0; i < gos.Length; i++) { 
				// Assumes every object tagged Enemy has a DestructableObject on its root; a
				// missing one throws on the Health read.
				var DestructableObjectrr = gos[i].transform.root.gameObject.GetComponent(typeof(DestructableObject)) as DestructableObject; //Get Destructable object attached to the objects we are looking for in the loop
				if(Closest.x != 9999){ //Distance checking
				var CurrentDistance = Vector3.Distance(Closest,transform.position);
				var NewDistance = Vector3.Distance(gos[i].transform.position,transform.position);
				if(DestructableObjectrr.Health > 0 && gos[i].transform.root.gameObject.name != "Big Gun Dog Fight(Clone)")// We do not want to target invislbe gun boxes, woudl look weird, so we filter with tags and the fact that the clone cant target stuff.
					if(CurrentDistance > NewDistance){ Closest = gos[i].transform.position;}//If this distance is closer than last, then make this new object the "closest"
				}else{
					if(DestructableObjectrr.Health > 0 && gos[i].transform.root.gameObject.name != "Big Gun Dog Fight(Clone)"){	
						Closest = gos[i].transform.position;
						// OutofTargets ends up true only if the most recent candidate checked
						// before any valid one was found is invalid, since later valid ones set it
						// false again.
						OutofTargets = false;}else{OutofTargets = true;}
				}
	        }
			}else{OutofTargets = true;}
				CurrTarg = Closest;
			}
			
			
			// Uses LookAt only to work out the wanted angles, then puts the old rotation back so
			// the smooth lerp above does the turning.
			var localstore = HeadSwivvel.localEulerAngles;
		HeadSwivvel.LookAt(Closest); //Turn to face our "closest" target.
			var EndResat = HeadSwivvel.localEulerAngles;
			HeadSwivvel.localEulerAngles = localstore;
			//END CPU INTENSIVE!
			
			//We dont want heads rotating around a full 360 degrees, this clamps them to the left and right.
			RotationTarget.y = Mathf.Clamp(EndResat.y, 180 - maxAngle,180+maxAngle);
			RotationTarget.z = 0;
			RotationTarget.x = EndResat.x;
			if(RotationTarget.x >= 0){}else{RotationTarget.x = 360 - Mathf.Abs(RotationTarget.x % 360);
			}
			if(RotationTarget.x <= 360){}else{RotationTarget.x = Mathf.Abs(RotationTarget.x % 360);}
			// Pitch is kept within 20 degrees of level, either 0 to 20 or 340 to 360, depending on
			// which side of 180 it falls.
			if(RotationTarget.x >= 180){RotationTarget.x = Mathf.Clamp(EndResat.x, 340,360);}else{ RotationTarget.x = Mathf.Clamp(EndResat.x, 0,20);}
			if(RotationTarget.y >= 0){}else{RotationTarget.y = 360 - Mathf.Abs(RotationTarget.y % 360);}
			if(RotationTarget.y <= 360){}else{RotationTarget.y = Mathf.Abs(RotationTarget.y % 360);}
			// This overrides the earlier yaw clamp with a range wider by 10 degrees each side;
			// with maxAngle 90 that is 80 to 280.
			RotationTarget.y = Mathf.Clamp(EndResat.y, 180 - (maxAngle + 10),180+(maxAngle + 10));
			// With no target the head returns to pitch 0 and yaw 180.
			if(OutofTargets == true){
				RotationTarget.x = 0; RotationTarget.y = 180; RotationTarget.z = 0;	
			}
		}
	}	
}
