/*
 * Moves a truck forward along z at a random speed and switches it to another lane when a truck
 * ahead in its lane has died or halted. Each frame it gathers nearby trucks from the manager,
 * checks whether its lane is clear, picks the first clear other lane or stops, then moves forward
 * and slides sideways toward the chosen lane while tilting. laneNumber is the chosen lane and
 * targetLane the lane being left; the two differ only during a move. Other trucks read this state
 * through GetCurrentLane and GetHasStopped.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class StrafeTruck : MonoBehaviour
{
    public StrafeTruckManager truckManager;
    public BaseEnemy enemyManager;
	public float minSpeed = 1.1f;
    public float maxSpeed = 1.4f;
    public Transform forwardRightTrans;
    public Transform rearLeftTrans;
	public float maxSideMovement = 5f;

    public bool hasStopped;

    public int laneNumber = -1;
    int targetLane = -1;
    float currentLaneTime;
    public AnimationCurve turnCurve;
    public float turnAngle = 20;

    private Vector3 forwardRight = new Vector3();
    private Vector3 rearLeft = new Vector3();

    private float speed = 1.4f;

    /// <summary>
    /// Trucks within 6 units, rebuilt every frame; LaneClear considers only those ahead.
    /// </summary>
    List<StrafeTruck> nextTrucks = new List<StrafeTruck>();
    
    public virtual void Start()
    {
        // A random speed per truck lets trucks drift apart and catch up.
        this.speed = UnityEngine.Random.Range(this.minSpeed, this.maxSpeed);


        if(forwardRightTrans != null) this.forwardRight = this.forwardRightTrans.localPosition;
        if(rearLeftTrans != null) this.rearLeft = this.rearLeftTrans.localPosition;

        this.targetLane = this.laneNumber;

    }

    public virtual void Update()
    {
        if ( GameManager.GetInstance() != null )
        {
            // Nothing moves without a GameManager.
            if( GameManager.GetInstance().GetPaused() ) return;
        } else return;

        if(this.enemyManager != null && this.enemyManager.IsDead()) return;

    
        this.FindNextTruck();

        // Lane logic runs before the forward move, so a stopped truck still gets to pick a new
        // lane.
        UpdateLaneLogic();

        if(this.hasStopped) return;

        float newPos = this.transform.position.z + (this.speed * Time.deltaTime);


        Vector3 truckPos = this.transform.position;
        truckPos.z = newPos;
        this.transform.position = truckPos;

        MoveToNewLane();
    }

    public virtual void UpdateLaneLogic()
    {
        // Staying in a clear lane lets the truck move again.
        if(this.LaneClear(this.laneNumber))
        {
            this.hasStopped = false;
            return;
        }

        // Switching only changes laneNumber; MoveToNewLane then animates the move.
        int nextLane = this.BestNextLane();

        if(nextLane != -1)
        {
            this.laneNumber = nextLane;

            this.hasStopped = false;
        } else
        {
            this.hasStopped = true;
        }
    }

    public virtual void MoveToNewLane()
    {
        if(this.laneNumber == -1 || this.truckManager == null) return;

        if(this.laneNumber != this.targetLane)
        {
            // A move lasts just over a second; after that, targetLane catches up and the animation
            // ends.
            this.currentLaneTime += Time.deltaTime;

            if(this.currentLaneTime > 1)
            {
                this.currentLaneTime = 0; 

                this.targetLane = this.laneNumber;
            }

            // Lerps from the old lane's x to the new one using turnCurve at half the elapsed time,
            // so the one-second move samples the curve from 0 to 0.5.
            float newX = Mathf.Lerp( this.truckManager.lanes[this.targetLane].position.x, this.truckManager.lanes[this.laneNumber].position.x, this.turnCurve.Evaluate(this.currentLaneTime/2) );

            Vector3 truckPos = this.transform.position;
            truckPos.x = newX;
            this.transform.position = truckPos;
            
            float curAngle;


            curAngle = this.turnCurve.Evaluate(this.currentLaneTime);

            Quaternion truckRot = this.transform.localRotation;
            
            // Moving toward lower x gives a negative y component. For example, turnAngle 20 with a
            // curve value of 1 gives 0.349, written straight into the quaternion's y.
            if(this.truckManager.lanes[this.targetLane].position.x >= this.truckManager.lanes[this.laneNumber].position.x)
            {
                truckRot.y = -this.turnAngle * Mathf.Deg2Rad * curAngle;
                this.transform.localRotation = truckRot;
            } else
            {
                truckRot.y = this.turnAngle * Mathf.Deg2Rad * curAngle;
                this.transform.localRotation = truckRot;
            }
        }
    }
	
    public virtual int BestNextLane()
    {
        if(this.truckManager != null && this.truckManager.lanes.Length > 0)
        {
            // Lanes are tried in index order, so the lowest-numbered clear lane wins.
            for(int i = 0; i < this.truckManager.lanes.Length; ++i)
            {
                if(i != this.laneNumber)
                {


                    if(this.LaneClear(i))
                    {
                        this.hasStopped = false;
                        return i;
                    }
                }
            }
        }

        this.hasStopped = true;

        return -1;
    }
	
    public virtual bool LaneClear(int lane)
    {
        // With no nearby trucks, every lane counts as clear.
        if(this.nextTrucks.Count > 0)
        {
            for(int i = 0; i < nextTrucks.Count; i++)
            {
                if( this.nextTrucks[i].gameObject.transform.position.z > this.transform.position.z )
                {
                    // A truck ahead in the tested lane blocks it only if it has an enemy manager
                    // and is dead or stopped.
                    if( this.nextTrucks[i].GetCurrentLane() == lane )
                    {
                        if(this.nextTrucks[i].enemyManager != null)
                        {
                            if(this.nextTrucks[i].enemyManager.IsDead())
                            return false;
                            
                            if(this.nextTrucks[i].GetHasStopped())
                            {
                                return false;
                            }
                        }
                    } else
                    {
                        if( this.nextTrucks[i].GetCurrentLane() == -1) // if other truck is moving cross lanes dont take the lane
                        {
                            if(this.nextTrucks[i].GetHasStopped())
                            return false;
                        }
                    }


                }
            }


            return true;
        } else
        {
            return true;
        }
    }

    public virtual int GetCurrentLane()
    {
        return this.laneNumber;
    }

    public virtual bool GetHasStopped()
    {
        return this.hasStopped;
    }

    public virtual void FindNextTruck()
    {
        this.nextTrucks.Clear();

        if(this.truckManager == null) return;

        if(this.truckManager.currentTrucks.Count == 0) return;

        for (int i = 0; i < this.truckManager.currentTrucks.Count; i++)
        {
            // currentTrucks holds GameObjects, so the self check compares game objects.
            if (this.truckManager.currentTrucks[i] != this.gameObject)
            {
                StrafeTruck truckComponent = this.GetTruckFromGameObject(this.truckManager.currentTrucks[i]);

                if (truckComponent != null)
                {
                    // Uses full 3D distance and includes trucks behind; those are filtered out
                    // later in LaneClear.
                    if (Vector3.Distance(this.transform.position, this.truckManager.currentTrucks[i].transform.position) < 6 )
                    {
                        this.nextTrucks.Add(truckComponent);
                    }
                }
            }
        }
    }

    public virtual StrafeTruck GetTruckFromGameObject(GameObject truckGO)
    {
        return (StrafeTruck)truckGO.GetComponent(typeof(StrafeTruck)) as StrafeTruck;
    }

    public virtual void Main()
    {
    }
}
