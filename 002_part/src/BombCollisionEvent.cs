/*
 * Resolves a falling bomb's impact by the struck collider's tag. Ground, bomb targets or enemies,
 * and sea each spawn their own effect, report the landing for scoring, stop the drop and destroy
 * the bomb. Unity's collision callbacks and BombDropControl all route into CollisionEvent, passing
 * either a contact point or the precomputed landing point. The hitDone flag limits sounds, score
 * reports and medic jamming to the first impact, even when several callbacks arrive before
 * destruction. Ground and target hits also deal distance-scaled splash damage to nearby BaseEnemy
 * objects whose first damage receiver accepts it.
 */
using System;
using UnityEngine;

[Serializable]
public class BombCollisionEvent : MonoBehaviour
{
    public GameObject explosionPrefab;
    public GameObject explosionDecal;
    public GameObject waterExplosionPrefab;
    /// <summary>
    /// Set on the first resolved impact. Destroy only takes effect at the end of the frame, so
    /// further callbacks can still reach CollisionEvent, and this flag keeps them from repeating
    /// the sound and score report.
    /// </summary>
    private bool hitDone;
    public string[] exploastionSounds = new string[0];
    public BombDropControl bombDropcontroller;
    /// <summary>
    /// Damage at distance zero; it scales linearly down to nothing at spashRadius.
    /// </summary>
    public float splashDamage = 50f;
    public float spashRadius = 5f;

    public virtual void OnCollisionEnter(Collision collision)
    {
        CollisionEvent(collision.collider, collision.contacts[0].point);
    }

    /// <summary>
    /// Stay and exit route the same way as enter, so a bomb still touching something is resolved
    /// again; hitDone limits what repeats.
    /// </summary>
    public virtual void OnCollisionStay(Collision collision)
    {
        CollisionEvent(collision.collider, collision.contacts[0].point);
    }

    public virtual void OnCollisionExit(Collision collision)
    {
        CollisionEvent(collision.collider, collision.contacts[0].point);
    }

    /// <summary>
    /// Chooses a branch by tag: Ground first, then BombTarget or Enemy, then Sea. Any other tag
    /// does nothing and leaves the bomb alive. collidePoint is where the effects spawn.
    /// </summary>
    public virtual void CollisionEvent(Collider collision, Vector3 collidePoint)
    {
        if(collision.collider.tag == "Ground")
        {
            if(explosionPrefab != null)
            {
                var position = collidePoint;
                var explosion = Instantiate(explosionPrefab, position, Quaternion.identity) as GameObject;
                var gameManager = GameManager.GetInstance();
                if(gameManager != null && explosion != null && explosionDecal != null)
                {
                    // The decal is flattened onto y = 0, and the explosion sound below then also
                    // plays at this flattened position.
                    position.y = 0f;
                    var decal = Instantiate(explosionDecal, position, Quaternion.identity) as GameObject;
                    if(decal != null)
                    {
                        // Random uniform width between 1 and 1.5 on x and z, with height kept at
                        // 1, so each scorch mark differs slightly.
                        var scale = UnityEngine.Random.Range(1f, 1.5f);
                        decal.transform.localScale = new Vector3(scale, 1f, scale);
                    }
                }
                if(!hitDone)
                    SFXSpawn.PlaySound(position, exploastionSounds, 1, 200);
                Destroy(gameObject);
            }
            if(!hitDone)
            {
                // A ground hit reports NA type and name, counting as a landing with no enemy
                // involved.
                ScoreCalcBombing.BombLanded(BombingEnemyTypes.NA, BombingEnemyName.NA);
                hitDone = true;
            }
            if(bombDropcontroller != null)
                bombDropcontroller.StopDrop();
            // Splash still applies on a ground hit, so a near miss can damage enemies within
            // spashRadius.
            DoSplashDamage();
            Destroy(gameObject);
        }
        else
        {
            if(collision.collider.tag == "BombTarget" || collision.collider.tag == "Enemy")
            {
                // A direct hit deals a fixed 100 damage to the receiver on the struck object
                // itself, on top of any splash damage.
                var enemyDamageReciver = collision.collider.gameObject.GetComponent("EnemyDamageReciver") as EnemyDamageReciver;
                if(enemyDamageReciver != null)
                    enemyDamageReciver.TakeDamage(100);
                var largeBuildingDecalPlacer = collision.collider.gameObject.GetComponent("LargeBuildingDecalPlacer") as LargeBuildingDecalPlacer;
                if(largeBuildingDecalPlacer != null)
                    largeBuildingDecalPlacer.PlaceDecal(new Vector2(collidePoint.x, collidePoint.z));
                var gameManager = GameManager.GetInstance();
                if(!hitDone)
                {
                    // The medic penalty needs an Enemy-tagged object with a damage receiver.
                    // BaseEnemy is looked up on the hierarchy root because the collider may sit on
                    // a child.
                    if(collision.collider.tag != "BombTarget" && enemyDamageReciver != null)
                    {
                        var baseEnemy = collision.collider.transform.root.gameObject.GetComponent<BaseEnemy>() as BaseEnemy;
                        if(baseEnemy != null)
                        {
                            // Hitting a medic truck or medic building jams both the player's gun
                            // and bomb release for 3 seconds.
                            if(((baseEnemy.bombingEnemyType == BombingEnemyTypes.MEDIC_TRUCK || baseEnemy.bombingEnemyType == BombingEnemyTypes.MEDIC_BUILDING) && gameManager.playerController != null))
                            {
                                if(gameManager.playerController.gunController != null)
                                    gameManager.playerController.gunController.SetGunJam(3f);
                                gameManager.playerController.SetBombJam(3f);
                            }
                        }
                    }
                    if(!hitDone)
                        SFXSpawn.PlaySound(collidePoint, exploastionSounds, 1, 200);
                    hitDone = true;
                }
                if(explosionPrefab != null)
                {
                    var position = collidePoint;
                    var explosion = Instantiate(explosionPrefab, position, Quaternion.identity) as GameObject;
                    Destroy(gameObject);
                }
                // Flags the struck object as dead for its live/dead material switcher.
                var enemyLiveDeadSwitchMultiMateral = collision.collider.gameObject.GetComponent("EnemyLiveDeadSwitchMultiMateral") as EnemyLiveDeadSwitchMultiMateral;
                if(enemyLiveDeadSwitchMultiMateral != null)
                    enemyLiveDeadSwitchMultiMateral.alive = false;
                if(bombDropcontroller != null)
                    bombDropcontroller.StopDrop();
                DoSplashDamage();
                Destroy(gameObject);
            }
            else
            {
                // Sea hits spawn the water explosion instead and report an NA landing, with no
                // decal, no sound from this branch and no splash damage.
                if(collision.collider.tag == "Sea")
                {
                    if(waterExplosionPrefab != null)
                    {
                        var position = collidePoint;
                        var waterExplosion = Instantiate(waterExplosionPrefab, position, Quaternion.identity) as GameObject;
                        Destroy(gameObject);
                    }
                    if(!hitDone)
                    {
                        ScoreCalcBombing.BombLanded(BombingEnemyTypes.NA, BombingEnemyName.NA);
                        hitDone = true;
                    }
                    if(bombDropcontroller != null)
                        bombDropcontroller.StopDrop();
                    Destroy(gameObject);
                }
            }
        }
    }

    private void DoSplashDamage()
    {
        // Scans every BaseEnemy in the scene and checks only the first EnemyDamageReciver in each
        // hierarchy. Distance is measured from the bomb's own position, not from collidePoint.
        // Each enemy in range takes rounded damage of splashDamage * (1 - distance / spashRadius)
        // and is reported to scoring. Trucks also unlock the BOMB_TRUCK achievement.
        var enemies = FindObjectsOfType(typeof(BaseEnemy)) as BaseEnemy[];
        // With a radius of zero this becomes infinity, but the distance check below then never
        // passes, so no splash damage is dealt.
        var inverseRadius = 1f / spashRadius;
        for(var i = 0; i < enemies.Length; i++)
            if(enemies[i] != null && enemies[i] != this)
            {
                var receivers = enemies[i].gameObject.GetComponentsInChildren<EnemyDamageReciver>() as EnemyDamageReciver[];
                if(receivers.Length > 0 && receivers[0] != null && receivers[0].takesSplashDamage)
                {
                    var distance = Vector3.Distance(transform.position, receivers[0].transform.position);
                    if(distance < spashRadius)
                    {
                        // Damage falls with distance: at radius 5 and damage 50, a receiver 2
                        // units away takes 30 and one at 4 units takes 10.
                        receivers[0].TakeDamage(Mathf.RoundToInt(splashDamage * (1f - distance * inverseRadius)));
                        // Each enemy in range is reported separately, so one bomb can score
                        // several hits.
                        ScoreCalcBombing.BombLanded(enemies[i].bombingEnemyType, enemies[i].bombingEnemyName);
                        if(enemies[i].bombingEnemyType == BombingEnemyTypes.TRUCK)
                        {
                            var achievementManager = FindObjectOfType<AchievementManager>() as AchievementManager;
                            if(achievementManager != null)
                                achievementManager.UnlockAchivement("BOMB_TRUCK");
                        }
                    }
                }
            }
    }
}
