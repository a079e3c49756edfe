/*
 * Aims a ground turret at the nearest opposing plane, on PC builds only. GetTarget picks the side
 * from Ally, retags this object to match, finds the closest plane with the other tag and stores a
 * point 200 units ahead of it in PlanePosNew. Update then eases the base toward that point in yaw
 * and tilts the barrel to a clamped elevation. An x of 9999 in PlanePosNew means there is no
 * target, and the turret holds still for that frame.
 */
using UnityEngine;

[System.Serializable]
public class DogFightTurretAngleController : MonoBehaviour
{
	public bool Ally;
	public DogfightGroundGun GunTarget;
	public Transform planePos;
	public Vector3 PlanePosNew;
	public Transform turretRoot;
	public Transform gunRoot;
	public Transform gunDeadLookPos;
	public float minGunSpeed;
	public float maxGunSpeed;
	private float gunSpeed;
	public float minGunAngle;
	public float maxGunAngle;
	private float lastUpdateGunAngle;
	public DogFightTurretAngleController()
	{
		this.minGunSpeed = 0.5f;
		this.maxGunSpeed = 1f;
		this.gunSpeed = 2f;
		this.maxGunAngle = 90f;
	}
	public virtual void Start()
	{
		if (GlobalVars.BuildDevice() != buildDevices.PC)
		{
			UnityEngine.Object.Destroy(this);
		}
		// This replaces the constructor's 2, so by default each turret turns at a random rate from
		// 0.5 to 1.
		this.gunSpeed = Random.Range(minGunSpeed, maxGunSpeed);
	}
	public virtual void Update()
	{
		if (DogfightController.GlobalSpeed != 0)
		{
			GetTarget();
			if (PlanePosNew.x == 9999)
			{
				return;
			}
			var OriginalPos = turretRoot.rotation;
			turretRoot.LookAt(PlanePosNew);
			// Zeroing the quaternion's x and z leaves a rotation about the vertical axis, so the
			// base turns but does not tip.
			turretRoot.rotation = new Quaternion(x: 0, y: turretRoot.rotation.y, z: turretRoot.rotation.z, w: turretRoot.rotation.w);
			turretRoot.rotation = new Quaternion(x: turretRoot.rotation.x, y: turretRoot.rotation.y, z: 0, w: turretRoot.rotation.w);
			var temprot = turretRoot.rotation;
			// Easing by deltaTime*gunSpeed covers a fraction of the remaining turn each frame; at
			// 60 frames per second and gunSpeed 0.75 that is about 1.25%.
			turretRoot.rotation = Quaternion.Lerp(OriginalPos, temprot, Time.deltaTime*gunSpeed);
			var gunPos = gunRoot.position;
			var PlayerPos = PlanePosNew;
			var PlaceVectorforAngle = new Vector3(PlayerPos.x, gunPos.y, PlayerPos.z);
			var gunAngle = CalculateAngle.CalclulateAngleDeg(gunPos, PlayerPos, PlaceVectorforAngle);
			gunAngle = 90 - gunAngle;
			// With the default minGunAngle of 0 and maxGunAngle of 90, the elevation stays within
			// 0..90; a value of 120, for example, is cut to 90.
			if (!(90 - minGunAngle >= gunAngle))
			{
				gunAngle = 90 - minGunAngle;
			}
			else
			{
				if (!(90 - maxGunAngle <= gunAngle))
				{
					gunAngle = 90 - maxGunAngle;
				}
			}
			var PointVectorTemp = gunRoot.localEulerAngles;
			gunRoot.localEulerAngles = new Vector3(x: gunAngle, y: gunRoot.localEulerAngles.y, z: gunRoot.localEulerAngles.z);
			gunRoot.localEulerAngles = Vector3.Lerp(PointVectorTemp, gunRoot.localEulerAngles, gunSpeed*Time.deltaTime);
		}
	}
	public virtual void GetTarget()
	{
		var PraystationStarted = true;
		// This starts as a far-off sentinel. A plane replaces it only if it is strictly closer
		// than the current best, so ties keep the earlier plane.
		var MinPlaneRange = new Vector3(9999, 9999, 9999);
		Transform ClosestPlane = null;
		if (Ally == PraystationStarted)
		{
			GunTarget.EnemyFalseAllyTrue = true;
			transform.gameObject.tag = "Player";
			var EnemyPlanes = GameObject.FindGameObjectsWithTag("Enemy");
			{
				int planeIndex = 0;
				for (; planeIndex < EnemyPlanes.Length; ++planeIndex)
				{
					var DistanceClosest = Vector3.Distance(EnemyPlanes[planeIndex].transform.position, transform.position);
					var RangeClosest = Vector3.Distance(MinPlaneRange, transform.position);
					if (!(DistanceClosest >= RangeClosest))
					{
						MinPlaneRange = EnemyPlanes[planeIndex].transform.position;
						ClosestPlane = EnemyPlanes[planeIndex].transform;
					}
				}
			}
		}
		else
		{
			GunTarget.EnemyFalseAllyTrue = false;
			transform.gameObject.tag = "Enemy";
			var EnemyPlanes = GameObject.FindGameObjectsWithTag("Player");
			{
				int planeIndex = 0;
				for (; planeIndex < EnemyPlanes.Length; ++planeIndex)
				{
					var DistanceClosest = Vector3.Distance(EnemyPlanes[planeIndex].transform.position, transform.position);
					var RangeClosest = Vector3.Distance(MinPlaneRange, transform.position);
					if (!(DistanceClosest >= RangeClosest))
					{
						MinPlaneRange = EnemyPlanes[planeIndex].transform.position;
						ClosestPlane = EnemyPlanes[planeIndex].transform;
					}
				}
			}
		}
		if (MinPlaneRange.x != 9999)
		{
			PlanePosNew = ClosestPlane.position + ClosestPlane.forward*200;
			GunTarget.targetTrans = ClosestPlane;
		}
		else
		{
			PlanePosNew = MinPlaneRange;
		}
	}
	public virtual void Main()
	{
	}
}
