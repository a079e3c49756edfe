/*
 * Aims a two-part ground turret at the player. Each frame the base turns about the vertical axis
 * toward the target and the gun pitches up or down, both eased at one per-turret speed. Start
 * picks that speed at random from a range set by GameSettings and the saved difficulty. GetPlayer
 * finds the target and is retried from Update until one exists. An optional arc between two marker
 * transforms limits how far the base may swing, and the aiming points can be drawn as gizmos.
 */
using UnityEngine;
using System;

[System.Serializable]
public class FlatbedTurretAngleController : MonoBehaviour
{
	public BaseEnemy turretManager;
    public Transform planePos;
    public Transform turretRoot;
	public Transform gunRoot;
    public float minGunSpeed = 0.5f;
    public float maxGunSpeed = 1f;
	public float easyMinGunSpeed;
	public float easyMaxGunSpeed;
	public float hardMinGunSpeed;
	public float hardMaxGunSpeed;
    /// <summary>
    /// Picked once in Start within the difficulty's min and max, and used as the easing rate for
    /// both base and gun.
    /// </summary>
    private float gunSpeed = 2f;
	
    public float minGunAngle;
	public float maxGunAngle = 90;
	
	public bool limitTurretAngle;
	public Transform minTurretAngle;
	public Transform maxTurretAngle;
	/// <summary>
	/// The allowed arc between minTurretAngle and maxTurretAngle as seen from turretRoot; it stays
	/// 0 unless all three transforms are assigned at Start.
	/// </summary>
	private float maxTurretAngleDeg;
	
    private float lastUpdateGunAngle = 0f;

	private Vector3 planeViewTop = new Vector3();
	private Vector3 planeViewSide = new Vector3();
	private Vector3 turretHorizon = new Vector3();
	public bool showPoints;
        
    public virtual void OnDrawGizmos()
	{
		if(!showPoints) return;
		
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(planeViewTop, 0.5f);
        
        Gizmos.color = Color.green;
        Gizmos.DrawSphere(planeViewSide, 0.5f);
        
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(turretHorizon, 0.5f);	
	}
	
    public virtual void Start()
    {
        // Settings overwrite inspector values only once they have loaded. The medium pair goes
        // straight into minGunSpeed and maxGunSpeed, which stay in use unless the difficulty is
        // easy or hard.
        if (GameSettings.settingsLoaded)
        {
			this.easyMinGunSpeed = GameSettings.strafeSmallTurretEasyMinGunSpeedFloat;
			this.easyMaxGunSpeed = GameSettings.strafeSmallTurretEasyMaxGunSpeedFloat;
			this.minGunSpeed = GameSettings.strafeSmallTurretMedMinGunSpeedFloat;
			this.maxGunSpeed = GameSettings.strafeSmallTurretMedMaxGunSpeedFloat;
			this.hardMinGunSpeed = GameSettings.strafeSmallTurretHadMinGunSpeedFloat;
			this.hardMaxGunSpeed = GameSettings.strafeSmallTurretHardMaxGunSpeedFloat;
        }
		
		GetPlayer();
		
		if( SaveLoadData.currentSaveData.Difficulty == (int)GameDifficulty.EASY )
		{
			this.minGunSpeed = this.easyMinGunSpeed;
			this.maxGunSpeed = this.easyMaxGunSpeed;
		} else if( SaveLoadData.currentSaveData.Difficulty == (int)GameDifficulty.HARD )
		{
			this.minGunSpeed = this.hardMinGunSpeed;
			this.maxGunSpeed = this.hardMaxGunSpeed;
		}
        
        this.gunSpeed = UnityEngine.Random.Range(this.minGunSpeed, this.maxGunSpeed);
		
		if( this.minTurretAngle != null && this.turretRoot != null && this.maxTurretAngle != null )
		this.maxTurretAngleDeg = CalculateAngle.CalclulateAngleDeg(this.turretRoot.position, this.minTurretAngle.position, this.maxTurretAngle.position);
    }

    public virtual void Update()
    {
        // While paused, aiming is skipped; GetPlayer returns at once if a target is already held.
        if (this.planePos == null || GameManager.GetInstance().GetPaused() )
        {
            GetPlayer();
        } else
        {
            if(!this.turretManager.IsDead())
            {
                // The rotation before LookAt is both the easing start and the fallback when the
                // arc limit rejects the new heading.
                Quaternion oldTurretRoot = this.turretRoot.rotation;

                this.turretRoot.LookAt(this.planePos);

                // Zeroing the x and z quaternion components drops the tilt LookAt added, leaving
                // only the heading toward the target.
                Quaternion flatTurretRoot = this.turretRoot.rotation;
                flatTurretRoot.x = 0;
                this.turretRoot.rotation = flatTurretRoot;

                flatTurretRoot = this.turretRoot.rotation;
                flatTurretRoot.z = 0;
                this.turretRoot.rotation = flatTurretRoot;

                Quaternion newTurretRoot = this.turretRoot.rotation;

                // Eases only part of the way each frame: with gunSpeed 2 and a 0.02 s frame, the
                // base covers 4% of the remaining turn.
                this.turretRoot.rotation = Quaternion.Lerp(oldTurretRoot, newTurretRoot, Time.deltaTime * this.gunSpeed);

                // Needs minTurretAngle when enabled. The new forward must lie from 5 degrees up to
                // maxTurretAngleDeg away from the min marker, or the frame's turn is undone; if
                // that limit stayed 0, every turn is undone.
                if(this.limitTurretAngle)
                {
                    float curAngle = CalculateAngle.CalclulateAngleDeg(this.turretRoot.position, this.minTurretAngle.position, this.turretRoot.position + this.turretRoot.forward);

                    if(curAngle <= this.maxTurretAngleDeg && curAngle >= 5){}
					else this.turretRoot.rotation = oldTurretRoot;
                }

                Quaternion oldGunRot = this.gunRoot.localRotation;
            }

            planeViewTop = this.gunRoot.position;
            planeViewSide = this.planePos.position;
            
            // Giving the horizon point the target's x and z at the gun's height makes the measured
            // angle pure elevation.
            turretHorizon = new Vector3(planeViewSide.x, planeViewTop.y, planeViewSide.z); // this is to get the horizon so the up down smoothing can be done correctly

            float curGunAngle = CalculateAngle.CalclulateAngleDeg( planeViewTop, planeViewSide, turretHorizon); // get current anngle between plane postion and a horizon point


            // Clamps the elevation; for example, with limits 0 and 90 a computed 110 becomes 90.
            if(this.minGunAngle > curGunAngle)
            {
                curGunAngle = this.minGunAngle;
            } else if(this.maxGunAngle < curGunAngle)
            {
                curGunAngle = this.maxGunAngle;
            }

            Vector3 oldGunAng = this.gunRoot.localEulerAngles;

            Vector3 newGunAng = this.gunRoot.localEulerAngles;
            newGunAng.x = curGunAngle;
            // The gun's local x is first set to the clamped angle, then eased from the saved old
            // angles at gunSpeed times deltaTime.
            this.gunRoot.localEulerAngles = newGunAng;

            this.gunRoot.localEulerAngles = Vector3.Lerp(oldGunAng, this.gunRoot.localEulerAngles, this.gunSpeed * Time.deltaTime);
        }
    }

    public virtual void GetPlayer()
	{
		if( this.planePos == null )
		{
			// Prefers the player's playerTargetPos as the aim point and falls back to the player's
			// own transform; with no player, planePos stays null and Update retries.
			StrafePlayerControl playerControll = FindObjectOfType(typeof(StrafePlayerControl)) as StrafePlayerControl;
			
			if(playerControll != null)
			{
				if(playerControll.playerTargetPos != null)
				{
					this.planePos = playerControll.playerTargetPos;
				} else
				{
					this.planePos = playerControll.transform;
				}
			}
		}
	}

    public virtual void Main()
    {
    }
}
