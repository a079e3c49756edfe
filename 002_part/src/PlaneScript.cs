/*
Here is the main script for enemy dogfight planes (non bombers etc). It handles a lot of crap so it is no wonder why so many class structures exist to keep things organised.

It also handles how I have all the different planes look, how their crash down, checks/controlls enemy objectives and handles things to do with whether an enemy is living/dead etc...
*/
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlaneScript  : DestructableObject  {
//child script that controls the rotors
public PlaneModelScript ModelScript;
public int TargetState;
public Transform EngagedTarget;
public Vector3 TargetPosition;
public bool MovingAway;
public float UpdateTimer;

//while the guns are firing I do not peel away when hit
public bool firingGuns;

//while loosing a grip of the sky (crashing) I drop with this ammount of force...
float DropForce;
//while spinning down, I wobble from side to side at the speed of. this will increase (from 0.2 to 3)
float SpinForce = 0.2f;
//ammount of time when crashing to countdown until I wobble. (about 1.5 seconds)
public float SpinnyTime=1.5f;
public float SpinnyMoveForce;
//empty object in dropping plane meshes. it is where I lerp towards as I spin (wisps of smoke)
public Transform SpinnyPlaneRotTarg;
//when my engine is dead I lerp down. this is set when killed.
float LerpDownSpeed=5;

//this is the rotation of my body towards its aim target. first randomly chosen between the two numbers placed to the left..then they are seeded into rotationspeed...then the seed ammount moves my plane, then 1 second later, this happens again... etc..
float RotationSpeed;
//uses the timer to decide when to increace the movement speed of my body...
float RotationUpdateTimer;
//I need to erm blow up sometime right?
public Transform DestructionFX;
//a group of car type objects. I need to smash into the ground...but hitting different cars makes me collapse in different ways...
public Transform[] CollisionObjects;
//when destroyed, grab the correct car type and smash into the ground.
public Transform ColliderObject;
//... a running once boolean (death) Moo....
public bool RunThisOnce;
//where my guns are posted for things to flow from, as well as collision detection for FRIENDLY fire, this script gets told by code what faction I am, so it passes that down as well as my IDStamp...
public Transform Gun01;
public Transform Gun02;

//when controlling my movement I have two systems. staying on the battlefield is my normal state. 
//however if something else occurs, this updates the vector 3 Targetposition, to create a straight line to the point I need to go..
public virtual void  UpdateTargetLoc (){
	// States: 0 roams to TargetPosition, 1 chases EngagedTarget, 2 has no behaviour here;
	// CheckDistance runs for all of them.
	if(TargetState == 0){
		//back on the battlefield, you've been mooching off the referee (dogfightgeneral) for long enough!
	}else if (TargetState == 1){
		//I'm chasing a foe who told me to jog on so I will try (command link set)..
		if(EngagedTarget != null){
			if(EngagedTarget.name != "PlayerPlane"){
			// Health is read from the root object, so the DestructableObject must sit on the
			// target's root, not on the child transform.
			DestructableObject SubDod = EngagedTarget.transform.root.gameObject.GetComponent(typeof(DestructableObject)) as DestructableObject;
			if (SubDod != null){
				//has a destriuctable object (so is alive) produce a new line in space to use as a guide. I will use this to place wheels on the Target Location folder+x or y (sims a point on a trajectory that interceptes that ship)
				if( SubDod.Health > 0) TargetPosition = EngagedTarget.position;
				else {
					 // Forcing UpdateTimer to 0 makes UpdateTargets pick a new target this same
					 // call instead of waiting out the cooldown.
					 UpdateTimer = 0; UpdateTargets();
				}
			}
			}else {
				//if I am chasing the player plane (can be set by dogfight general if it floats my boat) then set the targetlocation to the player
				TargetPosition = EngagedTarget.transform.Find("Cameras").position;
			}
			
		}else {UpdateTimer = 0; UpdateTargets();}	//set for the plane to re-update into a new state if it hasnt already (specifically used for first time update on new planes beyond what the generic script does)
	}else if (TargetState == 2){
		//I am going to state 2 (I think that is fleeing?) '
	}
	CheckDistance();
}

//if I am controlled by the general then I will peel off and do something streight slightly to either side from my forward vectorline.
//this is currently used if the plane gets to close to the plane I intended to engage...
//ie I need to peel off immediately to satisfy the WWI program (too close and your shot will miss)
//I will also check to see if I have flown through my target vectorline, if so I will temporarily break off to change direction slightly. This creates an angled path as opposed to hanging around the enemy...
public virtual void  CheckDistance (){
	float Dist = Vector3.Distance(TargetPosition, transform.position);
	// Breaks off when within 20*LevelSize of the aim point, or when hit within 0.1 s while not
	// firing, so firing planes hold their line under fire.
	if (Dist < (20 * DogfightController.LevelSize) || (sinceLastHit < 0.1f && !firingGuns)){
		float XOffset = 50;
		if(EngagedTarget != null)
		if (sinceLastHit < 0.1f || EngagedTarget.gameObject.name == "PlayerPlane")//if I was hit or I am engaging the player, maybe flip the X Offset (creating a sharper corner to move in this frame
			if(Random.Range(0,10) > 5) XOffset = -50;
		// State drops to 0 before the null check, so even without a target the plane stops
		// chasing.
		TargetState=0;
		if(EngagedTarget == null) return;
		Vector3 EngammedTemp = EngagedTarget.position + (transform.forward * 100);	//test ebemy vector
		Vector3 EngamTemp = transform.position + (transform.forward * 100);	//test myplane vector
		// Both points add the same forward vector, so this only compares target X with own X; the
		// result picks climbing 5 units or diving 5 units while peeling off.
		if(EngammedTemp.x > EngamTemp.x) TargetPosition = (transform.position + (transform.forward * 100 * DogfightController.LevelSize) + (transform.right * XOffset * DogfightController.LevelSize) + (transform.up * 5 * DogfightController.LevelSize));
				else TargetPosition = (transform.position + (transform.forward * 100 * DogfightController.LevelSize) + (transform.right * XOffset * DogfightController.LevelSize) + (transform.up * -5 * DogfightController.LevelSize));
		// With LevelSize 1 the new point is 100 ahead, 50 to one side and 5 up or down.
		UpdateTimer = 5;	//re-set it here to make it roam for a bit before picking the targets.
		MovingAway = true;	//I am going to multiple out my roll towards the enemy so that I can move past it sharply.
	}
}
public virtual void  UpdateTargets (){
	//ok I will do things to you planes, but not to high up off the ground or you will stay up there for a while without me controlling you down.
	if (TargetPosition.y < 60){
		TargetPosition.y = 60;
	}

if(UpdateTimer <= 0){
	//past my cooldown, re-acquire a target...
	MovingAway = false;//I am if. relevant for increased steer towards rotational roll angle. this is because these planes flip over sometimes 180 degress and they are most happy doing this towards their foe.
	Transform NewTarget = null;
	// Enemies take the true list, allies the false list; the first call is overwritten for
	// enemies.
	List<CurrentTarget> CurrTargets = DogfightController.getTargets(false);
	if(AlliesTrueEnemiesFalse == false) CurrTargets = DogfightController.getTargets(true);
	//check for the closest target thats still alive and not a particular type
	for(int i = 0; i < CurrTargets.Count; i++){
		// A null entry aborts the whole search without resetting UpdateTimer, so the scan repeats
		// next frame.
		if(CurrTargets[i].locationTransform == null) return;
		float DistToMe = Vector3.Distance(CurrTargets[i].locationTransform.position, transform.position);
		float DistTempShort;
		DistTempShort = 0;
		// DistTempShort is recomputed per entry, so the winner is always the closest valid entry
		// seen so far.
		if(NewTarget != null) DistTempShort = Vector3.Distance(NewTarget.position, transform.position);
		DestructableObject Dod = CurrTargets[i].objectScript;
		if (Dod != null){
			// Dead targets and any entry named "Big Gun Dog Fight(Clone)" are skipped.
			if ((Dod.Health > 0) && ("Big Gun Dog Fight(Clone)" != CurrTargets[i].targetName))
				if(NewTarget == null) {NewTarget = CurrTargets[i].locationTransform; 
				}
				else if (DistToMe < DistTempShort) NewTarget = CurrTargets[i].locationTransform;
		}else{
			//unsed, check for future null objects that are still alive?
			if(NewTarget == null) {
				NewTarget = CurrTargets[i].locationTransform; 
			}
			else if (DistToMe < DistTempShort) NewTarget = CurrTargets[i].locationTransform;
		}
	}
	
	if(!DogfightController.TutorialMission){	//dont allow if the mission is the tutorial..
		// In blocking missions enemies ignore any target found and fly toward the far end of the
		// map via MoveState 1.
		if ((GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyGettingPast || GetDogfightInfo.GetMissionType() == ObjectiveType.StopEnemyBomberGettingPast) && !AlliesTrueEnemiesFalse){ 
			//we have no target of significance so set us to fly off someway
			TargetState = 0;
			TargetPosition = GetRandomPoint(null, 1);
			UpdateTimer = 5;
		}
		else if(GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBomber && AlliesTrueEnemiesFalse == true){//we have no target of significance so set us to fly off someway
				TargetState = 0;
				TargetPosition = GetRandomPoint(null, 1);
				UpdateTimer = 5;
		}else  if(NewTarget != null){
			TargetState = 1;
			EngagedTarget = NewTarget;
			// A chase lasts 10 seconds before re-targeting; roaming lasts 5.
			UpdateTimer = 10;
		}else {
			TargetState = 0;
			TargetPosition = GetRandomPoint(null, 0);
			UpdateTimer = 5;	//set that I need to switch out of drift mode soon
		}
	}else
	if(NewTarget != null){//we have a point to go to so set us to go there
		TargetState = 1;
		EngagedTarget = NewTarget;
		UpdateTimer = 10;
	}else{//we have a point to leave point to. so set us to move off to a random point
		TargetState = 0;
		TargetPosition = GetRandomPoint(null, 0);
		UpdateTimer = 5;
	}
}
else UpdateTimer -= Time.deltaTime;
	
}

//if the plane has an empty target, it will try and drift off 
public virtual Vector3 GetRandomPoint ( Transform AvoidTarget, int MoveState  ){
bool EnemySourceIsAllyFlag;
	EnemySourceIsAllyFlag = true;
	Vector3 OutPut;
	OutPut = new Vector3();
	// MoveState 0 ignores AvoidTarget unless it is null; a non-null AvoidTarget falls through and
	// returns the origin.
	if(MoveState == 0){
		if(AvoidTarget == null){
			OutPut.x = Random.Range(-100*DogfightController.LevelSize,100*DogfightController.LevelSize);
			OutPut.z = Random.Range(-100*DogfightController.LevelSize,100*DogfightController.LevelSize);
			OutPut.y = Random.Range(50*DogfightController.LevelSize,110*DogfightController.LevelSize);
			return (OutPut);
		}
	}else if (MoveState == 1){		//if enemy then move in a straight line to the player.
		// Allies head to z = 300*LevelSize and enemies to z = -300*LevelSize, with X in ±100 and
		// height 50 to 110 scaled.
		if(AlliesTrueEnemiesFalse == EnemySourceIsAllyFlag){
			OutPut.x = Random.Range(-100*DogfightController.LevelSize,100*DogfightController.LevelSize);
			OutPut.z = 300* DogfightController.LevelSize;
			// The lower height bound here is not scaled by LevelSize, unlike the enemy branch.
			OutPut.y = Random.Range(50f,110*DogfightController.LevelSize);
			// Passing 200*LevelSize sets PlaneEsscaped; it is only checked when a new point is
			// requested, so escape is noticed at the next re-target.
			if(transform.position.z > 200 * DogfightController.LevelSize){
				DogfightController.PlaneEsscaped = true;	//attacking enemies that made it too far into player land
				print("Ok");
			}
		}else{
			OutPut.x = Random.Range(-100*DogfightController.LevelSize,100*DogfightController.LevelSize);
			OutPut.z = -300* DogfightController.LevelSize;
			OutPut.y = Random.Range(50*DogfightController.LevelSize,110*DogfightController.LevelSize);
			if( transform.position.z < -200 * DogfightController.LevelSize){
				DogfightController.PlaneEsscaped = true;	//enemy attacking allies that have got too far the other way
				print("Ok");
			}
		}
		return (OutPut);
	}
	
	// Unhandled MoveState values return the world origin.
	return (new Vector3(0,0,0));
}

//used to move towards the target. also includes rules for spinning down when dead.
//note that the wobble I do when dead (spinny) drains my target speed down, I fly a straight path regardless of what I am told during this time...
public virtual void  MoveTowardsTarget ( float[] Skill  ){
	if(Health > 0){
		//alive
		Vector3 SkewRelPos = transform.InverseTransformPoint(TargetPosition);
		//rotate my wheels and control flaps to my hurr durrr 100% accuracy..
		if(SkewRelPos.x > 2){
			//right
			if (TargetPosition.y < transform.position.y-(5*DogfightController.LevelSize)){
				//down
				ModelScript.UpdateModel("11");
			}else if (TargetPosition.y > transform.position.y+(5*DogfightController.LevelSize)){
				//up
				ModelScript.UpdateModel("12");
			} else{
				//middle
				ModelScript.UpdateModel("10");
			}
			
		}else if (SkewRelPos.x < -2){
			//left
			if (TargetPosition.y < transform.position.y-(5*DogfightController.LevelSize)){
				//down
				ModelScript.UpdateModel("21");
			}else if (TargetPosition.y > transform.position.y+(5*DogfightController.LevelSize)){
				//up
				ModelScript.UpdateModel("22");
			} else{
				//middle
				ModelScript.UpdateModel("20");
			}
		}else{
			//middle
			if (TargetPosition.y < transform.position.y-(5*DogfightController.LevelSize)){
				//down
				ModelScript.UpdateModel("01");
			}else if (TargetPosition.y > transform.position.y+(5*DogfightController.LevelSize)){
				//up
				ModelScript.UpdateModel("02");
			} else{
				//middle
				ModelScript.UpdateModel("00");
			}
		}
		
		Vector3 targetDir = TargetPosition - transform.position;
		// Skill must hold at least two values, a min and max turn rate in radians per second.
		float rotate = GetRandomRotation(Skill) * Time.deltaTime * DogfightController.GlobalSpeed;
		// RotateTowards with zero magnitude change keeps newDir a unit vector, which LookRotation
		// needs.
		Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, rotate, 0f);
		transform.rotation = Quaternion.LookRotation(newDir);
		
		//lerp towards required Y, this got complicated for some reason (mad maths), multiple returns on each yaw... this is how it is, dont delete it else they stop turning towards y
		float NewYpos;
		float CurrentDiff;
		NewYpos = TargetPosition.y;
		CurrentDiff= Mathf.Abs(transform.position.y - NewYpos);
		// The aim height is capped at 200 units from current height, so the lerp below never moves
		// more than 200*deltaTime*0.1*GlobalSpeed per frame.
		if(CurrentDiff >= 200.0f){
			if(NewYpos < transform.position.y) NewYpos = transform.position.y - 200.0f; else NewYpos = transform.position.y + 200.0f;
		}
		float newYYPos = Mathf.Lerp(transform.position.y, NewYpos, Time.deltaTime * 0.1f * DogfightController.GlobalSpeed);
		transform.position = new Vector3 ( transform.position.x, newYYPos, transform.position.z);
		
		//do not allow angles to include wobble on the x or z (thats spinning, that comes later on death (might not occur to planes)
		transform.eulerAngles = new Vector3 ( 0, transform.eulerAngles.y, transform.eulerAngles.z);
		transform.eulerAngles = new Vector3 (transform.eulerAngles.x , transform.eulerAngles.y, 0);
	}else{
		//dead evaluation...
		CrashingFunction();
		// DropForce starts at 0 and rises by 1 per second up to 15, so the fall accelerates for
		// about 15 seconds.
		transform.Translate(Vector3.up * Time.deltaTime * -DropForce * DogfightController.GlobalSpeed * DogfightController.LevelSize, Space.Self);
		if(DropForce < 15) DropForce += Time.deltaTime;
	}
}

//while enemies are crashing - spin their wheels on both axis's to imply they can move but have lost control...
public virtual void  CrashingFunction (){
		SpinnyTime -= Time.deltaTime;
		if(SpinnyTime <= 0){
				// SpinnyMoveForce grows 0.5 per second and is capped at 7.5, which takes 15
				// seconds after the 1.5 s delay.
				if(SpinnyMoveForce < 7.5f) SpinnyMoveForce += Time.deltaTime * 0.5f; else SpinnyMoveForce = 7.5f;
				// SpinnyPlaneRotTarg.up is a world direction applied in Space.Self, so the
				// sideways drift direction depends on both orientations.
				transform.Translate(SpinnyPlaneRotTarg.up * Time.deltaTime * SpinnyMoveForce * DogfightController.GlobalSpeed * DogfightController.LevelSize, Space.Self);
		}
		
				// Sent every frame while crashing, so the model stays in its crash pose.
				ModelScript.UpdateModel("999");//close the model..
		// SpinForce climbs from 0.2 to about 3 but is not read anywhere in this class.
		if(SpinForce < 3)
		SpinForce += Time.deltaTime*0.5f;
}

//npc s dont transform forwards, only player, so do this instead...(along with LocalTranslate function)
//does depend on wether the plane is dead or alive - allows planes to still slow down after dying...
//(planes have a 'drifter' thread allocation so they can toddle around inbetween targets)
public virtual void  ForwardMomentum ( float Speed  ){
		if(Health > 0){
			transform.Translate(Vector3.forward * Time.deltaTime * Speed * DogfightController.GlobalSpeed * DogfightController.LevelSize, Space.Self);
			// Remembers the last live speed so the dead plane glides on from it.
			LerpDownSpeed = Speed;
		}else{
			transform.Translate(Vector3.forward * Time.deltaTime * LerpDownSpeed * DogfightController.GlobalSpeed * DogfightController.LevelSize, Space.Self);
			// Speed drains 1.5 per second, so a plane flying at 30 coasts for 20 seconds after
			// death.
			if(LerpDownSpeed > 0)LerpDownSpeed -= Time.deltaTime*1.5f; else LerpDownSpeed = 0;
		}
}


//how fast I rotate towards target, randomseeds, every 1 second (first time after: has immediate effect)
public virtual float GetRandomRotation ( float[] Skill  ){
bool EnemySourceIsAllyFlag;
	EnemySourceIsAllyFlag = true;
	if(RotationUpdateTimer <= 0){
		// A new random turn rate is drawn once a second between Skill[0] and Skill[1];
		// Random.Range on floats includes both ends.
		RotationSpeed = Random.Range(Skill[0], Skill[1]);
		RotationUpdateTimer = 1;
	}else RotationUpdateTimer -= Time.deltaTime;
	
	//If i am not doing a greasy flip, then set movement forwards, else (if set true in the avoid random point) then slow sideways movement.
	if(MovingAway != EnemySourceIsAllyFlag)
	return(RotationSpeed); else return (0.75f);
}

//used to know which of the sets of cars is mine, and delete the rest..
public virtual void  SetCollisionObject ( int Type  ){
	// Type must be a valid index; every other collision object is destroyed, so calling this twice
	// finds destroyed entries.
	ColliderObject = CollisionObjects[Type];
	for(int i = 0; i < CollisionObjects.Length; i++) if(Type != i) Destroy(CollisionObjects[i].gameObject);
}

//ssigh.. im dead when I ram into the ground..
public virtual void  HitTheGround (){
bool EnemySourceIsAllyFlag;
	EnemySourceIsAllyFlag = true;

	//kill me now! RunThisOnce restricts this to just once!
	if(RunThisOnce == false){
		// Set before anything else so repeated ground contacts before Destroy takes effect run
		// this only once.
		RunThisOnce = true;
		SFXSpawn.PlaySound(transform.position,(new string[] {"#EXP"}),1, 5000);
		if(AlliesTrueEnemiesFalse == EnemySourceIsAllyFlag){
			// "PC" is the player's attacker tag; any other tag must parse as an int plane ID.
			if(LastShotByTag == "PC"){	//If I am an ally and the player shot me down... boo!
				ScoreCalc.PlayerRepp();	//boo
				if(!Guns.GunPermaJam){		//jam their gun, I dont know why its down hea
					Guns.GunPermaJam = true;
					// The gun jam is applied only the first time, as GunPermaJam stays true.
					DogfightController.GunsJammed(true);
				}
			}
			ScoreCalc.AllyShotDown(PlaneID);
		}else 
		if(LastShotByTag == "PC"){	//If I am an enemy and the player shot me down... yay!
				DogfightController.WasPlayerThatShotPlane = true;	//flag the player so that he will know that he needs to make a screen that says hes done a good job
				if(PlaneTypeIfRelivent == 0) ScoreCalc.PlayerKill(3);//depending on which type the player shot it will award diff rewards
				else if(PlaneTypeIfRelivent == 1) ScoreCalc.PlayerKill(1);
				else ScoreCalc.PlayerKill(2);
			}	else {	print("LastShotByTag");if(LastShotByTag != string.Empty) ScoreCalc.KilledEnemy(int.Parse(LastShotByTag));}
			
			if (GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBomber){//if the objective requires specifically defending a bomber (so that dloggen will not explode fail you for not protecting it
			// SkillIfAny 11 marks the bomber; its loss fails a defend mission.
			if (SkillIfAny == 11) DogfightController.DefendeeKilled = true;}
			
			//produce smoke effects for myself
			if(DestructionFX != null) Instantiate(DestructionFX, transform.position, Quaternion.identity);
			
			// SmokeFX is detached so the smoke survives the Destroy below; it must not be null
			// here.
			SmokeFX.parent = null;
			//boom... unless i was a bomber..
			if(SkillIfAny == 11) DogfightController.BomberDestroyed = true;	
			Destroy(gameObject);
			
	}
}

//gun collider to the correct ally or enemy setup (ie tag based) (physics collisions)
//part of the structure for passing down the IDStamp to the gun script once its ContactInt sets to the bullet spec (instead of the bullet script)
public virtual void  AllignGuns (){
bool AssignedHere;
	AssignedHere = true;
	// The collider tag decides which side's bullets hit it: allies are tagged "Player", enemies
	// "Enemy".
	if(AlliesTrueEnemiesFalse == AssignedHere)
		ColliderObject.tag = "Player"; else ColliderObject.tag = "Enemy";
	
	// Both guns must carry DogfightStandardGuns; the faction and PlaneID they get mark whose
	// bullets they fire.
	DogfightStandardGuns  SubDog02 = Gun01.gameObject.GetComponent(typeof(DogfightStandardGuns)) as DogfightStandardGuns ;
	DogfightStandardGuns  SubDog03 = Gun02.gameObject.GetComponent(typeof(DogfightStandardGuns)) as DogfightStandardGuns ;
	SubDog02.EnemyFalseAllyTrue = AlliesTrueEnemiesFalse;
	SubDog03.EnemyFalseAllyTrue = AlliesTrueEnemiesFalse;
	SubDog02.IDStamp = PlaneID;
	SubDog03.IDStamp = PlaneID;
}
}
