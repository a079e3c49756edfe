/*
 * A balloon target in the dogfight that sets its health and allied or enemy look at start, bobs up
 * and down while alive, and once health reaches zero explodes, shrinks and after four seconds
 * removes itself and hands out credit. Update does nothing while DogfightController.GlobalSpeed is
 * zero, so a pause freezes both the floating and the death countdown. Killed relies on
 * LastShotByTag and AlliesTrueEnemiesFalse from the base class to decide who is credited or
 * penalised.
 */
using UnityEngine;

public class Balloon : DestructableObject {

    /// <summary>
    /// Picks the starting health in Start: 10 when true, 40 otherwise.
    /// </summary>
    public bool BalloonTutorial = false;
    public Transform DestructionFX;
    public Transform HitGround;
    /// <summary>
    /// Set on the first frame at zero health, so the sounds and the tutorial-win flag fire once
    /// while the shrinking and timer go on every frame.
    /// </summary>
    public bool BlownUp = false;
    public Transform AlliedMesh;
    public Transform JerryMesh;
    public Transform ExplosionEffect;
    /// <summary>
    /// Seconds spent dead while unpaused; Killed is called once this passes 4.
    /// </summary>
    public float TimedOut = 0;
    /// <summary>
    /// True rises, false sinks; BalloonFloating flips it at the edges of the height band.
    /// </summary>
    public bool UpDown;
    
	// Use this for initialization
	public virtual void Start ()
    {
        if (BalloonTutorial == false)
            Health = 40;
        else
            Health = 10;

            // The tag and which of the two meshes is visible both follow the side from the base
            // class.
            if (AlliesTrueEnemiesFalse == true)
            {
                this.gameObject.tag = "Player";
                AlliedMesh.gameObject.SetActive(true);
                JerryMesh.gameObject.SetActive(false);
            }
            else
            {
                this.gameObject.tag = "Enemy";
                AlliedMesh.gameObject.SetActive(false);
                JerryMesh.gameObject.SetActive(true);
            }
	}
	
	// Update is called once per frame
	public virtual void Update () {

        if (DogfightController.GlobalSpeed != 0)
        {
            if (Health <= 0)
            {
                if (ExplosionEffect != null)
                {
                    ExplosionEffect.gameObject.SetActive(true);
                    // Unparenting leaves the effect in place, so it is not shrunk or destroyed
                    // with the balloon.
                    ExplosionEffect.parent = null;
                }
                TimedOut += Time.deltaTime;
                if (TimedOut > 4)
                {
                    Killed();
                }

                if (ExplosionEffect != null)
                    ExplosionEffect.parent = null;

                if (ExplosionEffect != null)
                    ExplosionEffect.parent = null;

                // Each axis shrinks by 200 units per second while x is above 10; at 60 fps a scale
                // of 100 drops by about 3.33 per frame. Once x is 10 or less, all three axes are
                // set to 1.
                if (transform.localScale.x > 10)
                {
                    float x;
                    transform.localScale = new Vector3(x = transform.localScale.x - Time.deltaTime * 200,transform.localScale.y, transform.localScale.z);

                    float y;
                    transform.localScale = new Vector3( transform.localScale.x, y = transform.localScale.y - Time.deltaTime * 200,transform.localScale.z);

                    float z;
                    transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, z = transform.localScale.z - Time.deltaTime * 200);

                }
                else
                {
                    int x;
                    transform.localScale = new Vector3(x =1,transform.localScale.y, transform.localScale.z);

                    int y;
                    transform.localScale = new Vector3(transform.localScale.x, y = 1,transform.localScale.z);

                    int z;
                    transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, z = 1);
                }

                if (BlownUp == false)
                {
                    BlownUp = true;
                    print(transform.position);
                    SFXSpawn.PlaySound(transform.position, new string[1] { "Explosion Dogfight 01" }, 10, 500);
                    // A kill by the "PC" tag marks the tutorial as won, on either side.
                    if (LastShotByTag == "PC")
                        DogfightController.WonTutorial = true;

                    //Explosion
                    SFXSpawn.PlaySound(transform.position, new string[1] { "#EXP" }, 1, 5000);
                }
                
            }
            else
            BalloonFloating();
        
        
        }
	}
    public virtual void BalloonFloating()
    {
        //Flaoting UP and DOWN
        float x;

        if (UpDown == true)
        {
            // The step is not scaled by deltaTime; with LevelSize 2 and GlobalSpeed 1 it is 0.01
            // per frame.
            transform.position = new Vector3(transform.position.x, x = transform.position.y + (0.005f * DogfightController.LevelSize) * DogfightController.GlobalSpeed, transform.position.z);
        }
        if (UpDown == false)
        {
            transform.position = new Vector3(transform.position.x, x = transform.position.y + (-0.005f * DogfightController.LevelSize) * DogfightController.GlobalSpeed, transform.position.z);
        }
        // The band runs from 50 to 75 times LevelSize; with LevelSize 2 the balloon turns back
        // above 150 and below 100.
        if (transform.position.y > 75 * DogfightController.LevelSize)
        {
            UpDown = false;

        }
        if (transform.position.y < 50 * DogfightController.LevelSize)
        {
            UpDown = true;
        }
    }
    /// <summary>
    /// Outside the tutorial, an enemy balloon credits the player with four points or credits the
    /// shooter id; an allied one shot by the player penalises them and jams their guns. In the
    /// tutorial it only records a player kill.
    /// </summary>
    public virtual void Killed()
    {
        if (!(DogfightController.TutorialMission))
        {
            if (AlliesTrueEnemiesFalse == false)
            {
                if (LastShotByTag == "PC")
                {
                    DogfightController.WasPlayerThatShotPlane = true;
                    ScoreCalc.PlayerKill(4);
                }
                else
                {
                    // Any tag other than "PC" that is not empty is read as an integer id;
                    // int.Parse throws on other text.
                    if (LastShotByTag != "")
                        ScoreCalc.KilledEnemy(int.Parse(LastShotByTag));
                }
            }
            else
            {
                if (LastShotByTag == "PC")
                {
                    ScoreCalc.PlayerRepp();
                    Guns.GunPermaJam = true;
                    DogfightController.GunsJammed(true);

                }
            }

            // Destroy takes effect at the end of the frame, so the mission check below still runs.
            Destroy(this.gameObject);


            if (!(DogfightController.TutorialMission))
            {
                // On a DefendBalloon mission, losing any balloon fails the objective, whatever its
                // side or shooter.
                if (GetDogfightInfo.GetMissionType() == ObjectiveType.DefendBalloon)
                {
                    print("Ally");
                    DogfightController.FailledObjective();
                }
            }
        }
        else
        {
            if (LastShotByTag == "PC")
                DogfightController.WasPlayerThatShotPlane = true;

            Destroy(this.gameObject);
        }
    }
}
