/*
 * Aims a turret at the player. On each unpaused frame with a target, the turret root eases toward
 * facing the target, and the gun eases toward an elevation clamped between minGunAngle and
 * maxGunAngle. Start picks a speed range from the loaded game settings, using large or small
 * turret values based on the object name, and from the save's difficulty. It then draws one
 * gunSpeed, which drives both easings. The target is found lazily from a StrafePlayerControl in
 * the scene, preferring its playerTargetPos.
 */
using UnityEngine;

[System.Serializable]
public class StrifeTurretAngleController : MonoBehaviour {
	public BaseEnemy turretManager;
	public Transform planePos;
	public Transform turretRoot;
	public Transform gunRoot;
	
	public float minGunSpeed = 0.5f;
	public float maxGunSpeed = 1.0f;
	
	public float easyMinGunSpeed;
	public float easyMaxGunSpeed;
	public float hardMinGunSpeed;
	public float hardMaxGunSpeed;
	
	/// <summary>
	/// Start replaces this with a random value in [minGunSpeed, maxGunSpeed]. It is multiplied by
	/// Time.deltaTime as the Lerp factor in Update.
	/// </summary>
	private float gunSpeed = 2.0f;
	
	
	public float minGunAngle = 0;
	public float maxGunAngle= 90;
	private float lastUpdateGunAngle;
	
	private Vector3 gunPoint = new Vector3();
	private Vector3 targetPoint = new Vector3();
	private Vector3 levelPoint = new Vector3();
	
	public bool showPoints;
	
	public virtual void OnDrawGizmos()
	{
		if(!showPoints) return;
		
		Gizmos.color = Color.blue;
		Gizmos.DrawSphere(gunPoint,0.5f);
		Gizmos.color = Color.green;
		Gizmos.DrawSphere(targetPoint,0.5f);
		Gizmos.color = Color.white;
		Gizmos.DrawSphere(levelPoint,0.5f);
	}
		// Use this for initialization
	public virtual void Start () 
	{
		if(GameSettings.settingsLoaded)
		{
			// Instances named "Big Gun", after "(Clone)" is stripped, use the large-turret values;
			// every other name uses the small-turret values.
			if(this.gameObject.name.Replace("(Clone)", string.Empty) == "Big Gun")
			{
				easyMinGunSpeed = GameSettings.strafeLargeTurretEasyMinGunSpeedFloat;
				easyMaxGunSpeed = GameSettings.strafeLargeTurretEasyMaxGunSpeedFloat;
				minGunSpeed = GameSettings.strafeLargeTurretMedMinGunSpeedFloat;
				maxGunSpeed = GameSettings.strafeLargeTurretMedMaxGunSpeedFloat;
				hardMinGunSpeed = GameSettings.strafeLargeTurretHadMinGunSpeedFloat;
				hardMaxGunSpeed = GameSettings.strafeLargeTurretHardMaxGunSpeedFloat;
			}
			else
			{
				easyMinGunSpeed = GameSettings.strafeSmallTurretEasyMinGunSpeedFloat;
				easyMaxGunSpeed = GameSettings.strafeSmallTurretEasyMaxGunSpeedFloat;
				minGunSpeed = GameSettings.strafeSmallTurretMedMinGunSpeedFloat;
				maxGunSpeed = GameSettings.strafeSmallTurretMedMaxGunSpeedFloat;
				hardMinGunSpeed = GameSettings.strafeSmallTurretHadMinGunSpeedFloat;
				hardMaxGunSpeed = GameSettings.strafeSmallTurretHardMaxGunSpeedFloat;
			}
		}
		GetPlayer();
		// Difficulty 0 takes the easy range and 2 takes the hard range. Any other value keeps
		// minGunSpeed and maxGunSpeed: the medium settings when loaded, otherwise the inspector
		// values.
		if(SaveLoadData.currentSaveData.Difficulty == 0)
		{
			minGunSpeed = easyMinGunSpeed;
			maxGunSpeed = easyMaxGunSpeed;
		}
		else if(SaveLoadData.currentSaveData.Difficulty == 2)
		{
			minGunSpeed = hardMinGunSpeed;
			maxGunSpeed = hardMaxGunSpeed;
		}
		gunSpeed = Random.Range(minGunSpeed, maxGunSpeed);
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		if(planePos == null || GameManager.GetInstance().GetPaused()==true)
			GetPlayer();
		else
		{
			// Only the turret's turn stops on death; the gun elevation below keeps updating.
			if(!turretManager.IsDead())
			{
				Quaternion OQ = turretRoot.rotation;
				
				// LookAt is applied, then the quaternion's x and z are zeroed, keeping y and w.
				// This leaves an approximately vertical-axis turn, which becomes the target
				// rotation.
				turretRoot.LookAt(planePos);
				turretRoot.rotation = (new Quaternion (0, turretRoot.rotation.y,turretRoot.rotation.z,turretRoot.rotation.w));
				turretRoot.rotation = (new Quaternion	(turretRoot.rotation.x, turretRoot.rotation.y , 0 , turretRoot.rotation.w));
				Quaternion targetDirectionO = turretRoot.rotation;
				
				// At 60 fps with gunSpeed 1, each frame closes about 1.7% of the remaining turn.
				turretRoot.rotation = Quaternion.Lerp(OQ, targetDirectionO, Time.deltaTime*gunSpeed);
			}
			gunPoint =	gunRoot.position;
			
			targetPoint=planePos.position;
			
			// This point sits at the target's horizontal position but at the gun's height, giving
			// a level reference for the angle.
			levelPoint = new Vector3(targetPoint.x, gunPoint.y, targetPoint.z);
			
			
		
			
			float angle = CalculateAngle.CalclulateAngleDeg(gunPoint, targetPoint, levelPoint);
			angle = 90-angle;
			
			// The result is bounded to [90 - maxGunAngle, 90 - minGunAngle]. With min 20 and max
			// 70, a value of 80 is clamped to 70.
			if((90 - minGunAngle)< angle)
				angle = 90-minGunAngle;
			else if((90 - maxGunAngle)> angle)
				angle = 90-maxGunAngle;
			
			Vector3 PQ = gunRoot.localEulerAngles;
			// The clamped angle is written only to form the target vector, then replaced by a Lerp
			// from the previous angles PQ.
			gunRoot.localEulerAngles = (new Vector3	(angle , PQ.y, PQ.z));
			
			gunRoot.localEulerAngles =Vector3.Lerp(PQ,gunRoot.localEulerAngles, (gunSpeed*Time.deltaTime));
		}
	}
	
	public virtual void GetPlayer()
	{
		// FindObjectOfType searches the scene, so this search happens only while no target is set.
		if(planePos == null)
		{
			StrafePlayerControl StrafePC = ((Object.FindObjectOfType(typeof(StrafePlayerControl)) as StrafePlayerControl));
			
			if(StrafePC != null){if(StrafePC.playerTargetPos != null){ planePos = StrafePC.playerTargetPos;} 
				else{planePos = StrafePC.transform;}
			}
		}
	}
}
