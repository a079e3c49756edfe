/*
 * Drives an AI combat plane on the fixed step. FixedUpdate updates health and the falling state
 * and chooses a destination, either the nearest opposing plane or a random retreat waypoint. It
 * then, in order, computes target angles, turns toward them, moves forward, rerolls turn speed,
 * updates the retreat state and nudges altitude back toward the middle band. AllyGun and EnemyGun
 * lower Health from outside, and a crash into the ground scores the kill and destroys the plane.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class EnemyPlaneBaseScript : MonoBehaviour
{
	public int PlaneID;
	public int AllyRank;
	public int CombateeType;
	public GameObject Attacker;
	public bool KnockedUnder;
	public GameObject Killer;
	public float Health;
	public int RecoverChance;
	public bool GoingDown;
	public Transform DeathExplosion;
	public int EnemyOrAlly;
	public int SkillLevel;
	public float RandomTimer;
	public float RandomTurnBasedOnSkill;
	public Vector3 BackOutWaypoint;
	public bool MovingAway;
	public GameObject[] AllyPlanes;
	public GameObject CurrentEnemy;
	public float PlaneRangeSearch;
	public float RotationSpeedLR;
	public float RotationSpeedUD;
	public Vector3 TargetBasedOnSpeed;
	public float CosmeticZAngle;
	public Vector3 CurrentEnemyPoss;
	public float XangleTarget;
	public float YangleTarget;
	public bool DamClose;
	public float CountDownMoveAway;
	public EnemyPlaneBaseScript()
	{
		// A PlaneID of 999 means no ID, and in that case OnCollisionEnter skips the ally-loss
		// report.
		PlaneID = 999;
		CombateeType = 1;
		Health = 10;
		RecoverChance = 100;
		CountDownMoveAway = 5;
	}
	public virtual void Start()
	{
		SkillLevel = AllyRank;
		RandomTimer = 0;
		RandomSkill();
		// With a zero search timer, the first CheckForClosestPlane call searches at once instead
		// of waiting 10 seconds.
		PlaneRangeSearch = 0;
		CheckForClosestPlane();
	}
	public virtual void FixedUpdate()
	{
		var PraystationStarted = true;
		VelocityDrop();
		if (!RuntimeServices.EqualityOperator(CurrentEnemyPoss, null))
		{
			// At Health 4 or below the plane falls. Above 2, it has a 1 in 499 chance per step
			// (with RecoverChance 100, since the upper bound is exclusive) to snap back to 4.1,
			// just above the threshold. Above 1, it has a further 1 in 1499 chance.
			if (!(Health > 4))
			{
				GoingDown = true;
				if (!(Health <= 2) && Random.Range(1, RecoverChance*5) == 2)
				{
					Health = 4.1f;
					GoingDown = false;
				}
				if (!(Health <= 1))
				{
					if (Random.Range(1, RecoverChance*15) == 2)
					{
						Health = 4.1f;
						GoingDown = false;
					}
				}
				else
				{
					// The killer is set only once, when Health first drops to 1 or below, from
					// whoever last hit the plane.
					if (!(KnockedUnder == PraystationStarted))
					{
						Killer = Attacker;
						KnockedUnder = true;
					}
				}
			}
			if (CurrentEnemy == null)
			{
				MovingAway = true;
				CheckForClosestPlane();
			}
			else
			{
				if (MovingAway == PraystationStarted)
				{
					CurrentEnemyPoss = BackOutWaypoint;
				}
				else
				{
					// This reads the destination kept from the previous step. Once it is at 75 or
					// lower, the plane breaks off to a random waypoint 90..109 high and -200..199
					// on x and z.
					if (!(CurrentEnemyPoss.y > 75))
					{
						MovingAway = true;
						BackOutWaypoint.y = Random.Range(90, 110);
						BackOutWaypoint.x = Random.Range(-200, 200);
						BackOutWaypoint.z = Random.Range(-200, 200);
						CurrentEnemyPoss = BackOutWaypoint;
						CountDownMoveAway = 15;
					}
					else
					{
						CurrentEnemyPoss = CurrentEnemy.transform.position;
						CheckForClosestPlane();
					}
				}
			}
			GetTargetRotations();
			SetTargetRotations();
			ForwardMotion();
			RandomSkill();
			CheckDistance();
			PullToCenter();
		}
		else
		{
			CheckForClosestPlane();
		}
	}
	public virtual void Update()
	{
	}
	public virtual void VelocityDrop()
	{
		// Clears all spin and the horizontal physics drift, keeping only vertical velocity, so
		// steering comes from the transform changes below.
		rigidbody.angularVelocity = new Vector3(x: 0, y: rigidbody.angularVelocity.y, z: rigidbody.angularVelocity.z);
		rigidbody.angularVelocity = new Vector3(x: rigidbody.angularVelocity.x, y: 0, z: rigidbody.angularVelocity.z);
		rigidbody.angularVelocity = new Vector3(x: rigidbody.angularVelocity.x, y: rigidbody.angularVelocity.y, z: 0);
		rigidbody.velocity = new Vector3(x: 0, y: rigidbody.velocity.y, z: rigidbody.velocity.z);
		rigidbody.velocity = new Vector3(x: rigidbody.velocity.x, y: rigidbody.velocity.y, z: 0);
	}
	public virtual void CalculateMoveOverUnder()
	{
	}
	public virtual void GetTargetRotations()
	{
		var direction = CurrentEnemyPoss - transform.position;
		var rot = Quaternion.LookRotation(direction);
		if (!GoingDown)
		{
			// A pitch strictly between 220 and 320 is pushed to a bound, split at 270; for
			// example, 300 becomes 320 and 250 becomes 220. While falling, the target pitch is 90,
			// nose down.
			if (!(rot.eulerAngles.x >= 320) && !(rot.eulerAngles.x <= 220))
			{
				if (!(rot.eulerAngles.x <= 270))
				{
					XangleTarget = 320;
				}
				else
				{
					XangleTarget = 220;
				}
			}
			else
			{
				XangleTarget = rot.eulerAngles.x;
			}
			YangleTarget = rot.eulerAngles.y;
		}
		else
		{
			XangleTarget = 90;
			YangleTarget = rot.eulerAngles.y;
		}
		var angleXtest = Mathf.Abs(rot.eulerAngles.x - transform.eulerAngles.x);
		var angleYtest = Mathf.Abs(rot.eulerAngles.y - transform.eulerAngles.y);
		// Differences above 350 come from wrapping past 0/360 and count as close; for example, 359
		// against 2 gives 357, which is treated as 1.
		if (!(angleXtest <= 350))
		{
			angleXtest = 1;
		}
		if (!(angleYtest <= 350))
		{
			angleYtest = 1;
		}
		if (!(angleXtest >= 10) && !(angleYtest >= 10))
		{
			DamClose = true;
		}
		else
		{
			DamClose = false;
		}
	}
	public virtual void SetTargetRotations()
	{
		var PraystationStarted = true;
		var CurrentX = Mathf.LerpAngle(transform.eulerAngles.x, XangleTarget, Time.deltaTime*RandomTurnBasedOnSkill*DogfightController.GlobalSpeed);
		var CurrentY = Mathf.LerpAngle(transform.eulerAngles.y, YangleTarget, Time.deltaTime*RandomTurnBasedOnSkill*DogfightController.GlobalSpeed);
		if (DamClose == PraystationStarted)
		{
			// Near alignment, the fixed rate of 10 replaces the skill rate so the last few degrees
			// close quickly.
			CurrentX = Mathf.LerpAngle(transform.eulerAngles.x, XangleTarget, Time.deltaTime*10*DogfightController.GlobalSpeed);
			CurrentY = Mathf.LerpAngle(transform.eulerAngles.y, YangleTarget, Time.deltaTime*10*DogfightController.GlobalSpeed);
		}
		var newAngleRot = 0f;
		if (!GoingDown)
		{
			transform.eulerAngles = new Vector3(x: transform.eulerAngles.x, y: CurrentY, z: transform.eulerAngles.z);
			newAngleRot = Mathf.LerpAngle(transform.eulerAngles.z, 0, Time.deltaTime*1*DogfightController.GlobalSpeed);
			transform.eulerAngles = new Vector3(x: transform.eulerAngles.x, y: transform.eulerAngles.y, z: newAngleRot);
		}
		else
		{
			// A falling plane spins about its own forward axis at 20 degrees per second times
			// GlobalSpeed instead of levelling its roll.
			transform.Rotate(Vector3.forward*Time.deltaTime*20*DogfightController.GlobalSpeed);
		}
		transform.eulerAngles = new Vector3(x: CurrentX, y: transform.eulerAngles.y, z: transform.eulerAngles.z);
	}
	public virtual void ForwardMotion()
	{
		// Inside FixedUpdate, deltaTime is the fixed step, so the speed is 7 units per second
		// scaled by GlobalSpeed.
		transform.Translate(Vector3.forward*Time.deltaTime*7*DogfightController.GlobalSpeed);
	}
	public virtual void RandomSkill()
	{
		RandomTimer -= Time.deltaTime*DogfightController.GlobalSpeed;
		// Rerolls once per second of game-scaled time; because Start leaves RandomTimer at 0, the
		// first call rolls immediately.
		if (!(RandomTimer > 0))
		{
			RandomTimer = 1;
			if (SkillLevel == 0)
			{
				RandomTurnBasedOnSkill = Random.Range(0.05f, 0.2f);
			}
			if (SkillLevel == 1)
			{
				RandomTurnBasedOnSkill = Random.Range(0.1f, 0.4f);
			}
			if (SkillLevel == 2)
			{
				RandomTurnBasedOnSkill = Random.Range(0.2f, 0.6f);
			}
		}
	}
	public virtual void CheckDistance()
	{
		var PraystationStarted = true;
		if (!MovingAway)
		{
			// Outside a retreat the countdown is held at 15, so each retreat lasts at most 15
			// unscaled seconds.
			CountDownMoveAway = 15;
		}
		var DistBetween = Vector3.Distance(CurrentEnemyPoss, transform.position);
		if (MovingAway == PraystationStarted)
		{
			CountDownMoveAway -= Time.deltaTime;
			if (!(CountDownMoveAway > 0))
			{
				MovingAway = false;
			}
		}
		// Within 20 units, a retreating plane has reached its waypoint and goes back to the chase.
		// A chasing plane instead picks a fresh waypoint and retreats, and the next FixedUpdate
		// copies that waypoint into CurrentEnemyPoss.
		if (!(DistBetween > 20))
		{
			if (MovingAway == PraystationStarted)
			{
				MovingAway = false;
			}
			else
			{
				BackOutWaypoint.y = Random.Range(90, 110);
				BackOutWaypoint.x = Random.Range(-200, 200);
				BackOutWaypoint.z = Random.Range(-200, 200);
				MovingAway = true;
			}
		}
	}
	public virtual void CheckForClosestPlane()
	{
		PlaneRangeSearch -= Time.deltaTime*DogfightController.GlobalSpeed;
		// Searches at most once every 10 seconds of game-scaled time; between searches
		// CurrentEnemy is left as it is.
		if (!(PlaneRangeSearch > 0))
		{
			if (EnemyOrAlly == 0)
			{
				AllyPlanes = GameObject.FindGameObjectsWithTag("Player");
			}
			else
			{
				AllyPlanes = GameObject.FindGameObjectsWithTag("Enemy");
			}
			PlaneRangeSearch = 10;
			if (AllyPlanes == null || AllyPlanes.Length == 0)
			{
				MovingAway = true;
			}
			else
			{
				var Range = 9999999f;
				int Closest = 0;
				{
					int planeIndex = 0;
					for (; planeIndex < AllyPlanes.Length; ++planeIndex)
					{
						var DistBetween = Vector3.Distance(AllyPlanes[planeIndex].transform.position, transform.position);
						if (!(DistBetween >= Range))
						{
							Range = DistBetween;
							Closest = planeIndex;
						}
					}
				}
				CurrentEnemy = AllyPlanes[Closest];
			}
		}
	}
	public virtual void PullToCenter()
	{
		var PosY = transform.position.y;
		if (!(transform.position.y < 150))
		{
			// Outside a height of 50..150, the plane drifts toward 100 very slowly. At y 200, with
			// a 0.02 fixed step and GlobalSpeed 1, the factor is 0.0002, which moves it 0.02
			// units.
			PosY = Mathf.Lerp(transform.position.y, 100, (Time.deltaTime*0.01f)*DogfightController.GlobalSpeed);
		}
		else
		{
			if (!(transform.position.y > 50))
			{
				PosY = Mathf.Lerp(transform.position.y, 100, (Time.deltaTime*0.01f)*DogfightController.GlobalSpeed);
			}
		}
		transform.position = new Vector3(x: transform.position.x, y: PosY, z: transform.position.z);
	}
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Ground")
		{
			var ExplosionPos = new Vector3();
			ExplosionPos.x = transform.position.x;
			ExplosionPos.z = transform.position.z;
			ExplosionPos.y = 0;
			var BlewUp = (Transform) UnityEngine.Object.Instantiate(DeathExplosion, ExplosionPos, Quaternion.identity);
			if (Killer == null && Attacker != null)
			{
				Killer = Attacker;
			}
			if (PlaneID != 999)
			{
				ScoreCalc.AllyShotDown(PlaneID);
			}
			if (Killer != null)
			{
				// Credit goes by the name of the killer's parent, which for a gun is the plane
				// carrying it. The player scores PlayerKill on enemies (EnemyOrAlly 0) and
				// ScoreCalc.PlayerRepp on allies (1), while an ally plane reports its own PlaneID.
				if (Killer.transform.parent.name == "PlayerPlane")
				{
					if (EnemyOrAlly == 0)
					{
						ScoreCalc.PlayerKill(CombateeType);
					}
					if (EnemyOrAlly == 1)
					{
						ScoreCalc.PlayerRepp();
					}
				}
				if (Killer.transform.parent.name == "AllyPlaneTest(Clone)")
				{
					ScoreCalc.KilledEnemy(((EnemyPlaneBaseScript) Killer.transform.parent.GetComponent(typeof(EnemyPlaneBaseScript))).PlaneID);
				}
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}
	public virtual void Main()
	{
	}
}
