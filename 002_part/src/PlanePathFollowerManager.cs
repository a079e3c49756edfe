using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
[ExecuteInEditMode]
public class PlanePathFollowerManager : BaseEnemy
{
    public Transform flightPathRoot;							// where the flight curve begins once the plane takes off
    public Transform[] flightPoints;							// the control points of the flight curve

    public GameObject targetPrefab;								// the object that is moved along the path
    public Vector3[] travelNodes;
    public float currentSpeed = 1;								// the plane's current speed
    public float turnSpeed = 1;									// how fast the plane should turn
    public float movementSpeed = 1;								// how fast the plane should move
    public float startMovementPoint = 0.5f;						// On what percentage of the viewport to start the plane
    public string[] engineSoundSound= new string[0];						// The sound the plane will make as it moves through the air
    public float currentSoundPitch = 1;							// The pitch of the current sound
    public float currentSoundVolume = 1;						// The volume of the current sound
    public float currentSoundRange = 60;						// The range of the current sound
    LoopThroughArray currentSound;								// Hold the current audio clip that is playing

    Camera mainCam;												// camera reference
    bool allowMovement = false;									// Plane gets this set to true if allowed to move
    float currentTurnSpeed = 1;									// the return of the final speed 
    float currentMovementSpeed = 1;								// same
    Transform target;											// holds the instance of the targetPrefab
    int currentIndex = 0;										// the current target the plane needs to go to
    bool inAir = false;                                          // if we are in the air
    

    private List<Vector3> flightPointVec = new List<Vector3>();  //flight points for the bazaier curve
    private GameManager gameMngr;

    //display spheres on bazaier curve
    private List<Vector3> showPoints = new List<Vector3>();

    private float currAirPos = 0.0f; //gets the current point along the curve
    private Vector3 afterAirCurveMovement = new Vector3(0f, 0f, 0f); //after air this is the direction of travel movement

    public float offScreenMaxXPos = 40.0f;//any further right than this the plane stops moving
    public float offScreenMinXPos = -40.0f;//any further left than this the plane stops moving

	/// <summary>
	/// Node positions are read in pathIndex order, not child order, so the wingman's route follows
	/// the indices set in UpdateEditor. They are local positions, because the wingman is parented
	/// to this object and moved in its local space.
	/// </summary>
	public override void Start ()
    {  
        //sets all of our waypoints for the travel path
		SingleSoldierNode[] nodes = gameObject.GetComponentsInChildren<SingleSoldierNode>();
		List<SingleSoldierNode> nList = new List<SingleSoldierNode>();
		if (nodes != null)
		{
			nList = new List<SingleSoldierNode>(nodes);
			NodeSorter ns = new NodeSorter();
			nList.Sort(ns);
			travelNodes = new Vector3[nList.Count];
			for (int i = 0; i < nList.Count; i++)
			{
				travelNodes[i] = nList[i].transform.localPosition;
			} // for
		} // if
		
		
		
        // If we have a prefab assigned, create it in the scene manager using the spawn positions as points
		if (targetPrefab != null && Application.isPlaying)
		{
			// Only one wingman is spawned per manager. Without a prefab, target stays null and
			// every movement, audio and death step below is skipped.
			GameObject go = Instantiate(targetPrefab) as GameObject;   // create the object in the scene using the assigned prefab (wingman)
            if (go != null)
			{
				go.transform.parent = transform;                       // set the parent to this instance
                
                // if we have waypoints, set the localPosition of go (wingman) to the localPostion of the first waypoint
                if (travelNodes.Length > 0)
                {
                    go.transform.localPosition = travelNodes[0];
                }
				else
				{
					go.transform.localPosition = new Vector3(0, 0, 0);    
				}
                // assign the wingman's transform to the target
				target = go.transform;

                
				// This needs at least two nodes. The wingman starts at node 0 and is turned toward
				// node 1, so the first heading is already roughly along the path.
				if (nList.Count > 1)  // set the angle of the target to the first waypoint
				{
					target.localEulerAngles = new Vector3(0, 0, 0);
                    float angleToWorld = CalculateAngle.
                        CalclulateAngleDeg(target.localPosition, target.localPosition + target.forward, travelNodes[1]);
                    target.localEulerAngles -= new Vector3(0, angleToWorld, 0);
				}
			}
		} // preFab not null
		
		base.Start();

	}

    public virtual void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        for (int i = 0; i < showPoints.Count; i++)
            Gizmos.DrawSphere(showPoints[i], 0.1f);
    }
	
    /// <summary>
    /// The order matters: base.Update runs first, then a dead plane stops all movement, then the
    /// intro pause stops it. The ground phase always finishes before the air phase begins.
    /// </summary>
    public override void Update()
    {
        base.Update();
        if (health <= 0)
            return;
        if (gameMngr == null)
            gameMngr = GameManager.GetInstance();

        if (gameMngr != null && gameMngr.GetIntroExcludedsPaused())
            return;

        if (inAir)
            UpdateAirMovement();
        else
            UpdateGroundMovement();

	}

    public override void TakeDamage(int damage)
	{
		bool wasAlive = health > 0;
		base.TakeDamage(damage);
        if (wasAlive && health <= 0)
            DeathActions();
	}

    /// <summary>
    /// On death the wingman is only flagged as not alive. Its transform is left where it stopped on
    /// the path or curve.
    /// </summary>
    public override void DeathActions()
	{
		base.DeathActions();
        CasteljauPoint cPoint = CasteljauBezier(flightPointVec, currAirPos);

        ScoreCalcBombing.BombLanded(bombingEnemyType, bombingEnemyName);

        //mark the wingman as dead
        if (target != null)
        {
            EnemyLiveDeadSwitch liveDead = target.gameObject.GetComponent<EnemyLiveDeadSwitch>();
            if (liveDead != null)
                liveDead.alive = false;
        }
	}


#region airMovement

    /// <summary>
    /// currAirPos is the Bezier parameter t. Flight follows the curve until t reaches 0.9, then
    /// drifts on a straight line.
    /// </summary>
    private void UpdateAirMovement()
    {
        if (target == null)
            return;

        if (currAirPos < 0.9f)
        {
            // The curve is rebuilt from the live flight point positions every frame.
            // flightPathRoot was moved to the wingman at takeoff, so points under it follow that
            // pose.
            flightPointVec.Clear();
            for (int i = 0; i < flightPoints.Length; i++)
                flightPointVec.Add(flightPoints[i].position);

            //update the phantom wingman point
            CasteljauPoint casteljauPoint = CasteljauBezier(flightPointVec, currAirPos);

            Vector3 oldWingmanPos = target.position;

            // Sampling 0.01 ahead gives the direction to face and the point for the banking side
            // test.
            CasteljauPoint forwardCasteljauPoint = CasteljauBezier(flightPointVec, currAirPos + 0.01f);

            target.position = casteljauPoint.point;

            //movement delta XZ
            Vector3 worldDeltaMove = target.position - oldWingmanPos;
            Vector3 worldDeltaMoveWOBanking = worldDeltaMove;
            // The frame's movement is turned into a speed per second. After t passes 0.9, the
            // drift keeps this last curve velocity.
            worldDeltaMoveWOBanking *= 1.0f / Time.deltaTime;
            afterAirCurveMovement = worldDeltaMoveWOBanking;

            //update rotation
            target.LookAt(forwardCasteljauPoint.lineP2);

            //update Banking
            float testResult = PointSideTest(forwardCasteljauPoint.point, casteljauPoint.lineP1, casteljauPoint.lineP2);
            // The side value is clamped to between -2 and 2, so the bank is limited to ±30 degrees
            // (-15 × 2).
            if (testResult > 2)
                testResult = 2;
            else if (testResult < -2)
                testResult = -2;

            float bankingVal = -15 * testResult;
            Vector3 euler = target.localEulerAngles;

            float z;
            euler.z = z = bankingVal;

            Vector3 y;
            target.localEulerAngles = y = euler;

            //move forward along bezier curve
            currAirPos += currentMovementSpeed * 0.2f * Time.deltaTime;

            //update engine pitch
            UpdateEngineAudioInAir(currAirPos);
        }
        else
        {
            //keep drifting until off screen
            if (target.position.x >= offScreenMaxXPos) return;
            if (target.position.x <= offScreenMinXPos) return;

             target.position = target.position + (afterAirCurveMovement * Time.deltaTime); 
        }
    }
#endregion

    
    private void StartMovement()
    {
        if (!allowMovement)   // if we have not allowed plane movement yet
        {
            if (mainCam == null)      // do we have a camera reference yet?
                mainCam = Camera.main;

            if (mainCam != null && target != null) // make sure we don't have a null reference to the camera and the targeted object
            {
                Vector3 screenPos = mainCam.WorldToViewportPoint(target.position);   // turn the targets as viewport coords in the camera 
                
                // Viewport y runs from 0 at the bottom to 1 at the top. With the default of 0.5,
                // the plane starts once the wingman reaches the lower half of the screen.
                if (screenPos.y <= startMovementPoint)     // if the y value of the point as seen by the camera is at or below the startMovementPoint, then
                {
                    allowMovement = true;                   // allow the plane to start moving
                    StartEngineAudio();                     // start the plane engine
                }
            }
        } // if allow movement
    }

    private void UpdateGroundMovement()
    {
        if (!allowMovement)
        {
            StartMovement();
        }
        else     //allowMovement
        {
            currentTurnSpeed = turnSpeed * currentSpeed;       // set the turn speed as the turn speed times the current speed
            currentMovementSpeed = movementSpeed * currentSpeed;// same
            if (target != null && travelNodes.Length > 0)      // make sure we don't have a null reference to the target (wingman), and make sure we have some waypoints
            {


                // The 0.25 arrival radius has to be larger than the distance covered in one frame.
                // Otherwise the wingman can overshoot a node and circle around it.
                if (Vector3.Distance(target.localPosition, travelNodes[currentIndex]) < 0.25f)  // if the distance between the target (wingman) and our waypoint is less than 0.25, then
                {
                    currentIndex++;                                 // raise the index, getting the next waypoint ready
                    if (currentIndex >= travelNodes.Length)
                    {
                        //last
                        currentIndex = currentIndex - 1;

                        inAir = true;   //END of ground movement to get in the air

                        //initialize the plane in the air to match wingman rotatation and position in bazaier curve					
                        if (flightPathRoot != null)
                        {
                            flightPathRoot.rotation = target.rotation;
                            flightPathRoot.position = target.position;
                        }

                        // The box collider is removed once the wingman is airborne, so it can no
                        // longer be hit from the ground.
                        BoxCollider mycol = target.gameObject.GetComponent<BoxCollider>();//remove the box collider
                        if (mycol != null)
                            Destroy(mycol);

                    }
                } // distance between target and last waypoint (if less tham 0.25)

                UpdateAngle(travelNodes[currentIndex], currentTurnSpeed);    // change the angle of the target towards the current waypoint
                
                Vector3 targetPos = target.forward * currentMovementSpeed;   // now change the position of the target towards the current wapoint
                target.transform.localPosition = target.transform.localPosition + (targetPos * Time.deltaTime);
            } // check for null
        }
    }


    private void StartEngineAudio()                                // start the engine audio
    {
        GameObject go = SFXSpawn.PlaySoundLooped(target.transform.position, engineSoundSound, currentSoundVolume, currentSoundRange); // spawn it into the world
        if (go != null)                                        // if we spawned an audio player
        {
            currentSound = go.GetComponent<LoopThroughArray>();// reference to the audio player
            go.transform.position = target.transform.position; // move the audio player to the target
            go.transform.parent = target.transform;            // set the parent of the audio object to the target
        } // go = !null
    }

    private void UpdateEngineAudioInAir(float airPos)
    {
        if (currentSound != null)
            currentSound.pitch = 1 + (0.5f * airPos);

    }
   
    public virtual void UpdateAngle(Vector3 targetPoint, float targetTurnSpeed)
    {
        float angleToWorld =  CalculateAngle.CalclulateAngleDeg(target.transform.localPosition, target.transform.localPosition + target.transform.forward, targetPoint);
        
        // The sign of the side test picks whether the yaw turns left or right. The turn step is
        // the full angle scaled by deltaTime × turn speed, so it slows down as the heading lines
        // up.
        float side = PointSideTest(targetPoint, target.transform.localPosition, (target.transform.localPosition + target.transform.forward)); 

        if (side > 0)                                                                       // if the target is to one side
        {
            float calc = angleToWorld * (Time.deltaTime * targetTurnSpeed);
            // If the angle comes back as NaN, for example when the wingman sits on the target
            // point, no turn is applied.
            if (float.IsNaN(calc))
                calc = 0;

            float doubleNegative = target.transform.eulerAngles.y + calc;             // add to the angle, so that it changes angle towards the target
            Vector3 test1 = target.transform.eulerAngles;

            float y;
            test1.y = y = doubleNegative;
            Vector3 targetTransform1;
            target.transform.eulerAngles = targetTransform1 = test1;
        }
        else                                                                               // else the target is to the other side
        {
            float calc = angleToWorld * (Time.deltaTime * targetTurnSpeed);
            if (float.IsNaN(calc))
                calc = 0;
            float doubleNegative = target.transform.eulerAngles.y - calc;             // take off to the angle, so that it changes angle towards the target
            Vector3 test1 = target.transform.eulerAngles;

            float y;
            test1.y = y = doubleNegative;
            Vector3 targetTransform1;
            target.transform.eulerAngles = targetTransform1 = test1;
        } // side test
    }

	// auto-assign the path nodes based on the order of the child objects placed in editor
	public virtual void UpdateEditor()
	{
		SingleSoldierNode[] nodes = gameObject.GetComponentsInChildren<SingleSoldierNode>();
		if (nodes != null)
		{
			List<SingleSoldierNode> nList = new List<SingleSoldierNode>(nodes); 
			// Renaming and linking only happen when there are three or more nodes. The last node's
			// nextPoint points to itself.
			if (nList.Count > 2)
			{
				NodeSorter ns = new NodeSorter();
				nList.Sort(ns);
				for (int i = 0; i < nList.Count-1; i++)
				{
					nList[i].pathIndex = i;
					nList[i].gameObject.name = i.ToString();
					nList[i].nextPoint = nList[i + 1].transform.position;
				} // for
				nList[nList.Count - 1].pathIndex = nList.Count - 1;
				nList[nList.Count - 1].gameObject.name = (nList.Count - 1).ToString();
				nList[nList.Count - 1].nextPoint = nList[nList.Count - 1].transform.position;
			} // if length
		}
	}


    //aka sideoftriangle is to the left or right
    private float PointSideTest(Vector3 testPoint, Vector3 p1, Vector3 p2)
    {
        // This is a 2D cross product in the XZ plane. The sign tells which side of the line from
        // p1 to p2 the test point lies on, and zero means it is on the line.
        Vector2 vec2p1 = new Vector2(p2.x - p1.x, p2.z - p1.z);//x and z
        Vector2 vec2p2 = new Vector2(p2.x - testPoint.x, p2.z - testPoint.z);

        return CrossProd(vec2p1, vec2p2);
    }
    private float CrossProd(Vector2 p1, Vector2 p2)
    {
        return p1.x * p2.y - p1.y * p2.x;
    }

    //returns the point and the two points that were used for the current iteration to plot the point i.e. the top of the pryamid
    //using t as the the width across the pyramid seen from the top of the stack, 0 is the very left line on the bottom, 1 is the far right 
    //on the left point of the bottom line of the pyramid, going up is going along the line until the point at 0.5 which is stright up in the center, then 
    //for 0.5 - 1  you are going right across the pryamid from the number '3' on the left to that far right of the pryamid then back to 0.4 along the other
    //number 3 line.
    public virtual CasteljauPoint CasteljauBezier(List<Vector3> points, float t)
    {
        // With fewer than two points, a default CasteljauPoint is returned, with zero vectors.
        if (points.Count < 2)
        {
            //return empty
            return new CasteljauPoint();
        }

        else if (points.Count == 2)
        {
            CasteljauPoint result = new CasteljauPoint();
            result.point = LinearInterpolate(points[0], points[1], t);
            result.lineP1 = points[0];
            result.lineP2 = points[1];
            return result;
        }
        else          //points.Count > 2
        {
            List<Vector3> newPoints = new List<Vector3>();
            // Each pass lerps neighbouring points, so n points become n−1. The recursion ends at
            // two points, whose line is returned with the final point.
            for (int indx = 1; indx < points.Count; indx++)
                newPoints.Add(LinearInterpolate(points[indx - 1], points[indx], t));

            return CasteljauBezier(newPoints, t);
        }
    }


    private Vector3 LinearInterpolate(Vector3 p1, Vector3 p2, float t)
    {
        Vector3 split3 = new Vector3();
        split3.x = p1.x + (p2.x - p1.x) * t;    // This takes the point from p1 and adds it to the difference between p2 and p1 multiplied by t
        split3.y = p1.y + (p2.y - p1.y) * t;    // Do this for the x, y and z float in the vectors
        split3.z = p1.z + (p2.z - p1.z) * t;    // return the new vector
        return split3;
    }

    public class NodeSorter : IComparer<SingleSoldierNode>
    {
        public int Compare(SingleSoldierNode a, SingleSoldierNode b)
        {
            if (a.pathIndex > b.pathIndex)
            {
                return 1;
            }

            if (a.pathIndex < b.pathIndex)
            {
                return -1;
            }

            return 0;
        }
    }
}
