/*
 * Sets up and drives one AI plane on top of PlaneScript. Start first calls SetSkills to fix
 * health, turn range and speed from difficulty, mission progress and SkillIfAny, then aligns the
 * guns, picks a heading, and shows exactly one of six models with a matching collision object;
 * SkillIfAny 11 selects the bomber models. Each frame, Update advances the hit and destroy timers,
 * forces HitTheGround for dead planes once the level ends or a bomber is destroyed, steers and
 * moves with the stored turn range and speed, and finally checks for contact with the ground.
 */
using System;
using UnityEngine;

[Serializable]
public class SpecificPlaneController : PlaneScript
{
	public Transform AllyPlane01;
	public Transform EnemyPlane01;
	public Transform EnemyPlane02;
	public Transform EnemyPlane03;
	public Transform EnemyBomber;
	public Transform AllyBomber;
	
	
	private float MovementSpeed;
	private float[] RotationRange;
	
   public virtual void Start ()
   {
		// Must run first, because Update later reads RotationRange and MovementSpeed, which are
		// set here.
		SetSkills();
		
		AllignGuns();
		
		// set the models
		if(SkillIfAny != 11)
		{
		
			// Allies face roughly north, with a whole-degree heading from -30 to 29. Enemies face
			// roughly south, with a heading from 150 to 209.
			if(AlliesTrueEnemiesFalse == true)
			{
				// direct north an south
				int rotationVal = UnityEngine.Random.Range(-30, 30);
				Vector3 angles = transform.eulerAngles;
				angles.y = rotationVal;
				transform.eulerAngles = angles;
				
				SetCollisionObject(0);
				AllyPlane01.gameObject.SetActive(true);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
			else if(PlaneTypeIfRelivent == 0)
			{
				// direct about south
				int rotationVal = UnityEngine.Random.Range(150, 210);
				Vector3 angles = transform.eulerAngles;
				angles.y = rotationVal;
				transform.eulerAngles = angles;
				
				SetCollisionObject(1);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(true);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
			else if(PlaneTypeIfRelivent == 1)
			{
				int rotationVal = UnityEngine.Random.Range(150, 210);
				Vector3 angles = transform.eulerAngles;
				angles.y = rotationVal;
				transform.eulerAngles = angles;
				
				SetCollisionObject(2);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(true);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
			else if(PlaneTypeIfRelivent == 2)
			{
				int rotationVal = UnityEngine.Random.Range(150, 210);
				Vector3 angles = transform.eulerAngles;
				angles.y = rotationVal;
				transform.eulerAngles = angles;
				
				SetCollisionObject(3);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(true);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(false);
			}
		
		}
		else
		{
			// Bombers use collision object 5 for allies and 4 for enemies.
			if(AlliesTrueEnemiesFalse == true)
			{
				// direct north an south
				int rotationVal = UnityEngine.Random.Range(-30, 30);
				Vector3 angles = transform.eulerAngles;
				angles.y = rotationVal;
				transform.eulerAngles = angles;
				
				SetCollisionObject(5);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(false);
				AllyBomber.gameObject.SetActive(true);
			}
			else
			{
				// direct about south
				int rotationVal = UnityEngine.Random.Range(150, 210);
				Vector3 angles = transform.eulerAngles;
				angles.y = rotationVal;
				transform.eulerAngles = angles;
				
				SetCollisionObject(4);
				AllyPlane01.gameObject.SetActive(false);
				EnemyPlane01.gameObject.SetActive(false);
				EnemyPlane02.gameObject.SetActive(false);
				EnemyPlane03.gameObject.SetActive(false);
				EnemyBomber.gameObject.SetActive(true);
				AllyBomber.gameObject.SetActive(false);
			}
		}
	}
	
	
	public virtual void Update()
	{
		// Dead planes are forced down only after the level is over or a bomber has been destroyed.
		sinceLastHit += Time.deltaTime;
		
		 	// or if your the second one to do it
		 	// even if first one was ally and thus yiurs is first
		if(DogfightController.LevelOver == true)
		if(Health <= 0)
		{
			print("FAUX HIT GROuND");
			HitTheGround();
		}
		
		
		
		// or if your the second one to do it
		 	// even if first one was ally and thus yiurs is first
		if(DogfightController.BomberDestroyed == true)
		if(Health <= 0)
		{
			print("FAUX HIT GROuND");
			HitTheGround();
		}
		
		// 999 marks the timer as not running.
		if(DestroyedTimer != 999)
		{
			DestroyedTimer -= Time.deltaTime;
		}
		
		
		
		// The per-frame steering and movement use the RotationRange and MovementSpeed values that
		// SetSkills stored.
		UpdateTargets();
		UpdateTargetLoc();
		MoveTowardsTarget(RotationRange);
		ForwardMomentum(MovementSpeed);
		
		
		CheckCollisions();
	}
	
	
	
	public virtual void CheckCollisions()
	{
		ColliderScript colliderScript = null;
		colliderScript = (ColliderScript)
			(ColliderObject.gameObject.gameObject.GetComponent
			(typeof(ColliderScript)));
		
		// Touching the ground or dropping to y ≤ -1 both end in HitTheGround; both checks repeat
		// on every frame.
		if(colliderScript.HitGround == true)
		{
			HitTheGround();
		}
		
		if(transform.position.y <= -1)
		{
			HitTheGround();
		}
	}
	
	
	
	public virtual void SetSkills()
	{
		RotationRange = new float[2];
	
		float StartHealth = 10;
		float MaxHealth = 50;
		float HealthMod = 1;
		
		// Difficulty 0 gives 0.8, difficulty 1 gives 1, and any other value gives 1.2.
		if(SaveLoadData.currentSaveData.Difficulty == 0)
			HealthMod = 0.8f;
		else if(SaveLoadData.currentSaveData.Difficulty == 1)
			HealthMod = 1;
		else
			HealthMod = 1.2f;
		
		// mission upto is 156 currently
		// but this woudl be too hard
		HealthMod += (SaveLoadData.currentSaveData.MissionUpto / 248f) * 0.5f;
		
		float rotationStart = 0.1f * HealthMod;
		float rotationIncr1 = 0.2f * HealthMod;

		float rotationEnd = 0.4f * HealthMod;
		float rotationIncr2 = 0.9f * HealthMod;
		

		
		float movemenetStart = 4;
		float movementMax = 5;
		
		// Example: difficulty 1 with MissionUpto 124 gives HealthMod = 1 + 0.5 × 0.5 = 1.25. With
		// SkillIfAny 5, Health = (10 + 5 × 5) × 1.25 = 43.75, RotationRange[0] = 0.125 + 0.025 × 5
		// = 0.25, and RotationRange[1] = 0.5 + 0.1125 × 5 = 1.0625.
		Health = (StartHealth + MaxHealth / 10 * SkillIfAny) * HealthMod;
		
		// This doubling comes on top of the 1.2 HealthMod that difficulty 2 already gets.
		if(SaveLoadData.currentSaveData.Difficulty == 2)
			Health *= 2;
		
		RotationRange[0] = rotationStart + rotationIncr1 / 10 * SkillIfAny;
		RotationRange[1] = rotationEnd + rotationIncr2 / 10 * SkillIfAny;
		
		// On the last mission the turn range is fixed at 0.2 to 1, whatever the skill.
		if(GetDogfightInfo.GetMissionType() == ObjectiveType.LastMission)
		{
			MaxHealth = 200;
			RotationRange[0] = 0.2f;
			RotationRange[1] = 1;
		}
		
		MovementSpeed = 5;
		
		// SkillIfAny 11 uses fixed health and turn values for difficulties 1 to 3; with difficulty
		// 0 the values computed above are kept.
		if(SkillIfAny == 11)
		{
			if(SaveLoadData.currentSaveData.Difficulty == 1)// was different speeds, but now it's the same
			{
				Health = 40;
				RotationRange[0] = 0.1f;
				RotationRange[1] = 0.2f;
				MovementSpeed = 5;
			}
			
			if(SaveLoadData.currentSaveData.Difficulty == 2)
			{
				Health = 50;
				RotationRange[0] = 0.2f;
				RotationRange[1] = 0.3f;
				MovementSpeed = 5;
			}
			
			if(SaveLoadData.currentSaveData.Difficulty == 3)
			{
				Health = 60;
				RotationRange[0] = 0.3f;
				RotationRange[1] = 0.4f;
				MovementSpeed = 5;
			}
		}
		
	}
}
