/*
 * Drives a truck forward along world z with a small sideways bob. When the truck just ahead dies
 * or halts, it steers one lane over along a cubic Bezier curve and then carries on straight. The
 * manager supplies the lane positions and this truck's index in a shared list sorted front to
 * back. CheckChangeLane uses that index to find the truck ahead and raise startLaneChange. Update
 * then either builds the curve or, if overtaking is impossible, stops the truck. A truck changes
 * lane at most once, since changingLane is never cleared.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;

[System.Serializable]
public class StrafeLoadTruck : MonoBehaviour
{
    public StrafeLoadTruckManager truckManager;
    public BaseEnemy truckEnemy;
    public float movementSpeed = 5;
    public bool allowOverTaking;

    public Transform forwardPoint;
    public Transform forwardRight;
    public Transform rearLeft;
    public Transform vehical;

    public bool startLaneChange;
    public bool stopMovement;
    /// <summary>
    /// True from the moment the curve is built; once the curve ends, the truck keeps driving
    /// straight in this mode.
    /// </summary>
    bool changingLane;

    List<Vector3> upComingPoints = new List<Vector3>();
    List<Vector3> showPoints = new List<Vector3>();

    float currPos;

    CasteljauPoint pointData = new CasteljauPoint();
    /// <summary>
    /// Curve parameter gained per unit travelled, the inverse of the curve's approximate length.
    /// </summary>
    float step;

    float curveLength = 1;

    public string[] drivingSounds = new string[] { string.Empty };
    GameObject soundObject;

    public float maxSideBob = 0.1f;
    public AnimationCurve sideBobGraph = new AnimationCurve();
    public float currBobPos;

    /// <summary>
    /// Lane centre that the bob swings around; it is snapped in Start and follows the curve during
    /// a change.
    /// </summary>
    float currentXPos;

    Transform thisTrans;

	/// <summary>
	/// Index in the manager's list sorted by descending z; -1 until the manager assigns one.
	/// </summary>
	public int heldListIndex = -1;
    StrafeLoadTruck nextTruck;
    
    public virtual void Start()
    {
        this.thisTrans = this.transform;

        StrafeSoundManager soundManager =  StrafeSoundManager.GetInstance();

        if( soundManager != null )
            soundManager.RegisterNewSoundObject(SoundObject.TRUCK, transform );
        
        if( this.truckManager == null )
            this.truckManager = FindObjectOfType(typeof(StrafeLoadTruckManager)) as StrafeLoadTruckManager;

        if( this.truckManager != null )
        {
            // Snaps the spawn point onto the nearest lane's x, so bobbing and lane changes start
            // from a lane centre.
            float nearestLane = this.truckManager.GetNearestLane(this.thisTrans.position.x);

            Vector3 startPos = this.thisTrans.position;
            startPos.x = nearestLane;
            this.thisTrans.position = startPos;

            this.currentXPos = nearestLane;
        }

        // A random start phase keeps trucks from bobbing in step.
        this.currBobPos = UnityEngine.Random.Range(0f, 1f);
    }

    public virtual void Update()
    {
        if( this.thisTrans == null ) this.thisTrans = this.transform;

        if(this.truckEnemy != null && this.truckEnemy.IsDead() ) return;

        if ( GameManager.GetInstance() != null )
        {
            if( GameManager.GetInstance().GetIntroExcludedsPaused() ) return;
        }

        if(this.truckManager == null)
            this.truckManager = FindObjectOfType(typeof(StrafeLoadTruckManager)) as StrafeLoadTruckManager;

        if(stopMovement || this.truckManager == null ) return;

        // The phase gains 0.5 per second and wraps at 1, so one bob cycle takes 2 seconds.
        this.currBobPos += Time.deltaTime / 2;

        if(this.currBobPos > 1) this.currBobPos -= 1;

        Vector3 bobPos = transform.position;
        // x is rebuilt from the lane centre every frame instead of being offset, so bobbing never
        // drifts.
        bobPos.x = this.currentXPos + this.maxSideBob * this.sideBobGraph.Evaluate(this.currBobPos);
        transform.position = bobPos;


        if(!changingLane )
        {
            Vector3 forwardPos = this.transform.position;
            forwardPos.z = this.transform.position.z + (this.movementSpeed * Time.deltaTime);
            this.transform.position = forwardPos;


            if(this.startLaneChange) // has change lane been called from manager
            {
                // A change needs at least two lanes and overtaking allowed; otherwise the truck
                // halts for good, which can in turn halt the trucks behind it.
                if(this.truckManager.truckLanes.Count > 1 && this.allowOverTaking )
                {
                    GenerateChangeLanePoints();

                    currPos = 0; //we start form the beginning of the curve points.

                    GetCurveLength();

                    // For example, a curve 10 units long gives a step of 0.1, so at movementSpeed
                    // 5 currPos gains 0.5 per second and the change takes about 2 seconds.
                    step = 1/this.curveLength;

                    changingLane = true;
                } else
                {
                    this.stopMovement = true;
                }
            }

            // Runs after moving, so a startLaneChange it raises is acted on in the next frame.
            this.CheckChangeLane();

        } else
        {
            // If the truck ahead is itself mid-change and has stopped or died, this one stops
            // instead of following it.
            if(nextTruck != null)
            {
                if(nextTruck.changingLane)
                {
                    if(nextTruck.stopMovement || nextTruck.truckEnemy.IsDead())
                    {
                        this.stopMovement = true;

                        return;
                    }
                }
            }
            
            if(currPos >= 1)
            {
                Vector3 forwardPos = this.transform.position;
                forwardPos.z = this.transform.position.z + (this.movementSpeed * Time.deltaTime);
                transform.position = forwardPos;
            } else
            {

                showPoints.Clear();

                for (float t = 0; t < 1; t += 0.05f)
                {
                    showPoints.Add(BezierCurve.CasteljauBezier(this.upComingPoints, t).point);
                }



                pointData = BezierCurve.CasteljauBezier(this.upComingPoints, currPos);


                this.transform.position = pointData.point;

                    currPos += step * Time.deltaTime * movementSpeed;

                    // Yaws the body by the angle between the forward marker and the end of the
                    // curve's current tangent, so the truck faces along the curve.
                    float angle = CalculateAngle.CalclulateAngleDeg(this.transform.position, this.forwardPoint.position, pointData.lineP2);

                    Vector3 oldAng = this.vehical.localEulerAngles;

                    oldAng.y = -angle;
                    this.vehical.localEulerAngles = oldAng;

                    // Moves the bob centre along the curve; where the curve ends becomes the new
                    // lane centre.
                    currentXPos = this.transform.position.x;
                
            }
        }
    }

	void CheckChangeLane()
	{
        if (this.heldListIndex == -1) return;

        Vector3 thisPos = this.thisTrans.position;
        // One index lower is the truck directly ahead; the front truck, at index 0, has none.
        int nextTruckNumber = this.heldListIndex - 1;
		
        if (nextTruckNumber >= 0 && nextTruckNumber < StrafeLoadTruckManager.otherTrucks.Count) this.nextTruck = StrafeLoadTruckManager.otherTrucks[nextTruckNumber];
		
        if (this.nextTruck != null && this.nextTruck.truckEnemy != null)
        {

            if (this.nextTruck.truckEnemy.IsDead() || this.nextTruck.stopMovement) this.startLaneChange = true;

        }
    }

	void GenerateChangeLanePoints()
    {
        float distance = 0;

		// Lane spacing comes from the first two lanes only and stays 0 if either is missing.
		if( this.truckManager.truckLanes.Count >= 2 && this.truckManager.truckLanes[0] != null && this.truckManager.truckLanes[1] != null)
		distance = Vector3.Distance(this.truckManager.truckLanes[0], truckManager.truckLanes[1]);

        upComingPoints.Clear();

        // Four control points. For example, spacing 4 from (x,y,z) gives z and z+4 straight ahead,
        // then x-4 at z+4 and x-4 at z+8, so the truck moves one lane toward lower x over twice
        // the spacing.
        upComingPoints.Add(this.transform.position);
        upComingPoints.Add(this.transform.position + new Vector3(0, 0, distance));
        upComingPoints.Add(this.transform.position + new Vector3(-distance, 0, distance));
        upComingPoints.Add(this.transform.position + new Vector3(-distance, 0, distance * 2));

        this.showPoints.Clear();

        // Samples about twenty points at t steps of 0.05 below 1; GetCurveLength measures these.
        for (float t = 0; t < 1; t += 0.05f)
        {
            this.showPoints.Add(BezierCurve.CasteljauBezier(this.upComingPoints, t).point);
        }
    }

    void GetCurveLength()
    {
        curveLength = 0;


        // Length is the sum of the sampled chords, stopping just short of t = 1; a zero result
        // becomes 1 so that step never divides by zero.
        if(this.showPoints.Count >= 2)
        {
            for (int p = 1; p < showPoints.Count; p++)
            {
                this.curveLength += Vector3.Distance(showPoints[p - 1], showPoints[p]);
            }
        }

        if(this.curveLength == 0) this.curveLength = 1;
    }

    public virtual void OnDrawGizmos()
    {
        if (!RuntimeServices.EqualityOperator( this.pointData, null ))
            Gizmos.DrawLine(this.pointData.lineP1, this.pointData.lineP2);

        Gizmos.color = Color.blue;
        for (float t = 0; t < showPoints.Count; t += 1)
        {
            Gizmos.DrawSphere(showPoints[(int)t], 0.5f);
        }

        Gizmos.color = Color.red;
        for (float t = 0; t < upComingPoints.Count; t += 1)
        {
            Gizmos.DrawSphere(upComingPoints[(int)t], 0.5f);
        }

    }


    public virtual void Main()
    {
    }
}
