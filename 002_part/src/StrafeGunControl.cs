/*
 * Runs a strafing gun: OnEnable takes tuning from GameSettings and adjusts it for difficulty and
 * player skills, and Start turns the spread into radians. Each frame Update reads the externally
 * set fireGun flag, honours game state, pause and jam timing, and starts or stops the looping fire
 * sound when that flag changes. FireBullet is throttled by fireSpeed; it spawns bullet and muzzle
 * particles at both gun points, raycasts up to 400 units, records a hit or miss, and applies
 * damage or impact effects by the hit object's tag. Ground hits count as hits only if
 * CheckRadiusDamage finds a soldier in the splash radius, using the cached soldier list that
 * Update also fills.
 */
using System;
using UnityEngine;

[System.Serializable]
public class StrafeGunControl : MonoBehaviour {
    public string bulletParticleName = String.Empty;
    public string muzzelFlashParticleName = String.Empty;
    public string bulletHoleParticleName = String.Empty;
    public string waterBulletHoleParticleName = String.Empty;
    public string sparkBulletHoleParticleName = String.Empty;
    /// <summary>
    /// Spread in degrees; Start converts it once into bulletSpreadRad, which FireBullet uses.
    /// </summary>
    public float bulletSpreadDegree = 10;
    public float easyBulletSpread = 0.1f;
    public float hardBulletSpread = -0.5f;
    public float skillBulletSpreadDegree = -0.5f;
    public StrafeFireAction fireAction;
    private Quaternion startAngle;
    /// <summary>
    /// Derived in Start, which Unity runs after the first OnEnable, so it includes the difficulty
    /// and skill changes.
    /// </summary>
    private float bulletSpreadRad = 10;
    private UnityScript.Lang.Array bulletHoles = new UnityScript.Lang.Array();
    public float fireSpeed = 0.1f;
    public float easyFireSpeed = 0.1f;
    public float hardFireSpeed = -0.5f;
    /// <summary>
    /// Seconds since the last shot. It keeps growing while idle, so the first shot after a pause
    /// fires at once.
    /// </summary>
    private float currentFireTime;
    public float skillFireSpeedAjust = -0.05f;
    public float soldierSplashRadius = 1;
    public int maxNumberOfBulletHoles = 20;
    private bool gunJammed;
    private bool lastGunJammed;
    private float currentGunJamTime;
    private float totalGunJamTime;
    public Transform gunPoint1;
    public Transform gunPoint2;
    private bool useGun1;
    public int gunDamageAmmount = 1;
    public int gunDamageAmmountEasy = 1;
    public int gunDamageAmmountHard = 1;
    public GameManager gameManager;
    /// <summary>
    /// Sound names handed to SFXSpawn; the loop plays while firing and the end sound plays once
    /// when firing stops.
    /// </summary>
    public String[] gunLoopSound = {"Player Gun Firing Strafing loop"};
    public String[] gunEndSound = {"Player Gun firing Strafing End-02"};
    public bool fireGun;
    public bool lastFireGun;
    private GameObject loopGunSoundObject;
    private LoopThroughArray gunSoundLooper;
    /// <summary>
    /// Cached "Soldier" objects, shared by Update and CheckRadiusDamage.
    /// </summary>
    private GameObject[] allObjs = new GameObject[0];
    public virtual void OnEnable() {
        // Only when settings have loaded do they replace the inspector values; otherwise the
        // serialized defaults stay.
        if (GameSettings.settingsLoaded) {
            gunDamageAmmountEasy = GameSettings.strafeGunDamageAmmountEasyInt;
            gunDamageAmmount = GameSettings.strafeGunDamageAmmountMedInt;
            gunDamageAmmountHard = GameSettings.strafeGunDamageAmmountHardInt;
            easyBulletSpread = GameSettings.strafeGunSpreadEasyFloat;
            bulletSpreadDegree =  GameSettings.strafeGunSpreadMedFloat;
            hardBulletSpread = GameSettings.strafeGunSpreadHardFloat;
            skillBulletSpreadDegree = GameSettings.strafeGunSpreadSkillImprovementFloat;
            easyFireSpeed = GameSettings.strafeGunFireSpeedEasyFloat;
            fireSpeed = GameSettings.strafeGunFireSpeedMedFloat ;
            hardFireSpeed = GameSettings.strafeGunFireSpeedHardFloat;
            skillFireSpeedAjust = GameSettings.strafeGunFireSpeedSkillImprovementFloat;
            soldierSplashRadius = GameSettings.strafeGunSoldierSplashRadiusFloat;
        }
        // Difficulty 0 adds the easy spread to the base spread, while difficulty 2 replaces the
        // spread outright; any other value keeps the medium values.
        if (SaveLoadData.currentSaveData.Difficulty == 0) {
            fireSpeed = easyFireSpeed;
            bulletSpreadDegree += easyBulletSpread;
            gunDamageAmmount = gunDamageAmmountEasy;
        }
        else if (SaveLoadData.currentSaveData.Difficulty == 2) {
            fireSpeed = hardFireSpeed;
            bulletSpreadDegree = hardBulletSpread;
            gunDamageAmmount = gunDamageAmmountHard;
        }
        float skillForce = CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 2);
        if (skillForce != 0)
            fireSpeed += skillFireSpeedAjust * (skillForce / 10);
        int skillSpeed = CharRec.RequestSpecificSkills(GlobalVars.PlayerSellected, 3);
        if (skillSpeed != null)
            bulletSpreadDegree += skillBulletSpreadDegree * (skillSpeed / 10f);
    }
    public virtual void Start() {
        // Degrees to radians: 10 degrees gives about 0.1745.
        bulletSpreadRad = bulletSpreadDegree * 0.0174532924f;
        startAngle = transform.rotation;
    }
    public virtual void Update() {
        if ((allObjs == null) || (allObjs.Length == 0))
            allObjs = GameObject.FindGameObjectsWithTag("Soldier");
        if (gameManager != null) {
            // In OUTRO or DEAD, firing is forced off, so the falling-edge branch below plays the
            // end sound once.
            if ((gameManager.gameState == GameState.OUTRO) || (gameManager.gameState == GameState.DEAD))
                fireGun = false;
            else {
                // While paused, Update returns before any timers advance, so neither shot timing
                // nor jam timing moves.
                if (gameManager.GetPaused())
                    return;
            }
        }
        else
            gameManager = GameManager.GetInstance();
        currentFireTime += Time.deltaTime;
        if (gunJammed) {
            currentGunJamTime += Time.deltaTime;
            // The jam clears once accumulated time passes totalGunJamTime; until then firing is
            // held off.
            if (!(totalGunJamTime >= currentGunJamTime))
                gunJammed = false;
            else {
                if (fireGun)
                    fireGun = false;
            }
        }
        if (fireGun) {
            FireBullet();
            // On the rising edge of fireGun, a looped sound is created and parented to the gun so
            // it follows it.
            if (fireGun != lastFireGun) {
                loopGunSoundObject = SFXSpawn.PlaySoundLooped(transform.position, gunLoopSound, 1, 200, 0);
                loopGunSoundObject.transform.position = transform.position;
                loopGunSoundObject.transform.parent = transform;
                gunSoundLooper = loopGunSoundObject.GetComponent(typeof(LoopThroughArray)) as LoopThroughArray;
            }
            if (gunSoundLooper != null)
                gunSoundLooper.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
        }
        else {
            // On the falling edge, the end sound is spawned and the loop object is destroyed.
            if (fireGun != lastFireGun) {
                GameObject endSoundObj = SFXSpawn.PlaySound(transform.position, gunEndSound, 1, 200) as GameObject;
                endSoundObj.transform.position = transform.position;
                endSoundObj.transform.parent = transform;
                if (loopGunSoundObject != null)
                    GameObject.Destroy(loopGunSoundObject);
            }
        }
        // Stored so the next frame can detect changes of fireGun.
        lastFireGun = fireGun;
    }
    public virtual void SetGunJam(float timeJammed) {
    }


    private void FireBullet() {
        if ((currentFireTime < fireSpeed) || (gunJammed))
            return;
        // The timer is reset to zero rather than reduced, so leftover time is dropped. At 0.1 s
        // with 0.016 s frames, a shot fires on every seventh frame (0.112 s).
        currentFireTime = 0;
        float bulletSpreadRadX = UnityEngine.Random.Range(-bulletSpreadRad, bulletSpreadRad);
        float bulletSpreadRadY = UnityEngine.Random.Range(-bulletSpreadRad, bulletSpreadRad);
        // The unspread rotation is kept so it can be restored after the shot.
        Quaternion bulletRot = transform.rotation;
        Quaternion spreadRot = transform.rotation;
        // The random offsets are added straight to the quaternion's x and y components, one axis
        // at a time.
        spreadRot.x = transform.rotation.x + bulletSpreadRadX;
        transform.rotation = spreadRot;
        spreadRot = transform.rotation;
        spreadRot.y = transform.rotation.y + bulletSpreadRadY;
        transform.rotation = spreadRot;
        GameObject pusObject;
        if ((gunPoint1 != null) && (gunPoint2 != null)) {
            ParticleManager.RequestPartical(bulletParticleName, gunPoint1.position, gunPoint1.rotation);
            pusObject = ParticleManager.RequestPartical(muzzelFlashParticleName, gunPoint1.position, gunPoint1.rotation);
            if (pusObject != null)
                pusObject.transform.parent = gunPoint1;
            ParticleManager.RequestPartical(bulletParticleName, gunPoint2.position, gunPoint2.rotation);
            pusObject = ParticleManager.RequestPartical(muzzelFlashParticleName, gunPoint2.position, gunPoint2.rotation);
            if (pusObject != null)
                pusObject.transform.parent = gunPoint2;
            // If nothing lies within 400 units, hit.collider stays null and no hit or miss is
            // recorded.
            RaycastHit hit = new RaycastHit();
            if (useGun1)
                UnityEngine.Physics.Raycast(gunPoint1.position, gunPoint1.forward, out hit, 400);
            else
                UnityEngine.Physics.Raycast(gunPoint2.position, gunPoint2.forward, out hit, 400);
            if (hit.collider != null) {
            // A Ground hit counts as a hit only if the splash damaged at least one soldier. Any
            // other tag, Sea included, counts as a hit.
            if (hit.collider.tag == "Ground")
                if (!CheckRadiusDamage("Soldier", hit.point, soldierSplashRadius, 1))
                    ScoreCalcStrafing.AddHitorMiss(false);
                else
                    ScoreCalcStrafing.AddHitorMiss(true);
            else
                ScoreCalcStrafing.AddHitorMiss(true);
            if (hit.collider.tag == "Ground")
                ParticleManager.RequestPartical(bulletHoleParticleName, hit.point, Quaternion.identity);
            // Sea is tested separately, so a Ground hit also enters the else branch, but it
            // matches neither Enemy nor BombingAircraft there.
            if (hit.collider.tag == "Sea")
                ParticleManager.RequestPartical(waterBulletHoleParticleName, hit.point, Quaternion.identity);
            else {
                if (hit.collider.tag == "Enemy") {
                    GiveDamageToTarget(hit, gunDamageAmmount, true);
                    GameObject bullet = ParticleManager.RequestPartical(sparkBulletHoleParticleName, hit.point, Quaternion.identity);
                    if (bullet != null)
                        bullet.transform.parent = hit.transform;
                }
                else {
                    if (hit.collider.tag == "BombingAircraft")
                        GiveDamageToTarget(hit, gunDamageAmmount, true);
                }
            }
            }
            // Restores the rotation saved before the spread was applied.
            transform.rotation = bulletRot;
        }
    }


    private bool CheckRadiusDamage(String itemTag, Vector3 hitPoint, float radius, int damage) {
        // The soldier list is refilled only when it is empty, so soldiers spawned after it was
        // filled are never considered. Destroyed entries are skipped.
        if (allObjs.Length == 0)
            allObjs = GameObject.FindGameObjectsWithTag(itemTag);
        // True only if at least one soldier inside the radius had an EnemyDamageReciver.
        bool gotHit = false;
        if (allObjs.Length > 0) {
            EnemyDamageReciver dam;
            foreach (GameObject go in allObjs) {
                if (go == null)
                    continue;
                // Distance is measured to the object's pivot, so a soldier whose pivot lies just
                // outside the radius is skipped.
                if (Vector3.Distance(go.transform.position, hitPoint) > radius)
                    continue;
                dam = go.GetComponent(typeof(EnemyDamageReciver)) as EnemyDamageReciver;
                if (dam != null) {
                    dam.TakeDamage(damage);
                    gotHit = true;
                }
            }
        }
        return gotHit;
    }


    private void GiveDamageToTarget(RaycastHit hit, int damage, bool givePos) {
        // hit.transform is the transform of the hit rigidbody if there is one, otherwise of the
        // collider, so the damage receiver must be on that object.
        EnemyDamageReciver dam  = (EnemyDamageReciver)hit.transform.GetComponent(typeof(EnemyDamageReciver));
        if (dam != null) {
            // givePos selects the TakeDamage overload that also receives the impact point.
            if (!givePos)
                dam.TakeDamage(damage);
            else
                dam.TakeDamage(damage, hit.point);
        }
    }
    public virtual void Main() {
    }
}
