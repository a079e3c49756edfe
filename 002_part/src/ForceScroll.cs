/*
 * Moves a registered list of transforms every frame. When worldScroll is set they shift along z by
 * the GameManager's world movement, and they also move by the worldMovement vector each second.
 * Nothing moves until a GameManager is found, or while it is paused.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

public class ForceScroll : MonoBehaviour {

    public List<Transform> movers = new List<Transform>();
    public Vector3 worldMovement = new Vector3(0,0,0);
    public bool worldScroll = true;
    private GameManager gameManager;
    
    public virtual void Start ()
    {
        GetGameManager();
    }

    public virtual void AddMover(Transform trans)
    {
        // Duplicates are ignored, so no mover is shifted twice in a frame.
        if (!movers.Contains(trans))
            movers.Add(trans);
    }

    public virtual void RemoveMover(Transform trans)
    {
        movers.Remove(trans);    //drop the given transform
        movers.Remove(null);    //also drop a destroyed reference
    }

    public virtual void Update()
    {
        //make sure gameManger is not null
        if (!GetGameManager())
            return;

        // pause if build door or other popup
        if (gameManager.GetPaused())
            return;

        // Destroyed Unity objects compare equal to null, so they are dropped before being touched.
        movers.RemoveAll(m => m == null);    //remove and null references cuased by the current setup

        if (worldScroll)
        {
            foreach (Transform mover in movers)
            {
                // GetWorldMovement is added without deltaTime, unlike worldMovement below, so it
                // acts as a distance per frame.
                mover.position = new Vector3(mover.position.x, mover.position.y, mover.position.z + gameManager.GetWorldMovement());
            }
        }
        if (worldMovement != Vector3.zero)
        {
            foreach (Transform mover in movers)
            {
                mover.position = mover.position + (worldMovement * Time.deltaTime);
            }
        }
    }


    /// <summary>
    /// Returns false until an instance exists and retries the lookup on each call.
    /// </summary>
    private bool GetGameManager()
    {
        if (gameManager == null)
        {
            gameManager = GameManager.GetInstance();
            if (gameManager == null)
                return false;
        }
        return true;
    }

}
