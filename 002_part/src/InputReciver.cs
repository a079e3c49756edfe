/*
 * Tracks the touches that reach one collider and hands them to the attached callers once per
 * update. Touch events come in through UpdateInputHit and UpdateInputMiss, which either start a
 * record for a touch ID or refresh an existing one, and set the update flag. ReciverUpdate then
 * does three steps in order: it drops finished records, lets each caller read currentTouches, and
 * clears the flags. Began turns into Moved after one pass, so callers see each phase change for
 * exactly one ReciverUpdate. Callers join through AddCaller, and a registered InputManager is
 * found in OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class InputReciver : MonoBehaviour
{

    public InputManager inputManager;

    public Collider thisCollider;

    public bool continueCastingDown;

    public List<BaseCaller> actionCallers = new List<BaseCaller>();

    public List<CustomReciverTouch> currentTouches = new List<CustomReciverTouch>();

    public bool curserIsOver;

    /// <summary>
    /// The manager is looked up by the name of this GameObject's layer, so receivers on different
    /// layers register with different managers. When no collider is assigned, the object's own
    /// collider is used, and a missing one is only logged.
    /// </summary>
    public void OnEnable ()
    {
        if (inputManager == null)
            inputManager = InputManager.GetInstance(LayerMask.LayerToName(gameObject.layer));

        if (inputManager != null)
            inputManager.AddInputReciver(this);

        if (thisCollider == null)
        {
            thisCollider = collider;

            if (thisCollider == null)
                Debug.Log("Button with no collider: " + name);
        }
    }



    /// <summary>
    /// Dead touches are removed before the callers run. An Ended or Canceled record that got new
    /// data this pass still has update set, so it survives this pass and the callers see it once.
    /// The next pass removes it, unless it is refreshed again.
    /// </summary>
    public void ReciverUpdate()
    {

        RemoveDeadTouches();


        //go though all callers 
        for (int i = 0; i < actionCallers.Count; i++)
        {
            if (actionCallers[i] != null)
                actionCallers[i].CallerUpdate();
        }

        //Go through the current touches we have and remove the update flag and possibly make the touch phase moved
        for (int j = 0; j < currentTouches.Count; j++)
        {
            if (currentTouches[j].update)
            {
                currentTouches[j].update = false;


                if (currentTouches[j].touchPhase == TouchPhase.Began)
                    currentTouches[j].touchPhase = TouchPhase.Moved;

            }
        }

    }

    /// <summary>
    /// A touch is dead only when it is both un-refreshed since the last pass and in Ended or
    /// Canceled. A touch that simply got no event this pass stays with its last phase.
    /// </summary>
    private void RemoveDeadTouches()
    {
        List<int> deadTouches = new List<int>();

        //Create a list of all the touches that are dead
        for (int i = 0; i < currentTouches.Count; i++)
        {
            if (!currentTouches[i].update)
            {
                if (currentTouches[i].touchPhase == TouchPhase.Ended || currentTouches[i].touchPhase == TouchPhase.Canceled)
                {
                    deadTouches.Add(i);
                }
            }
        }
        //Remove all the dead touches
        deadTouches.Reverse();
        for (int k = 0; k < deadTouches.Count; k++)
        {
            currentTouches.RemoveAt(deadTouches[k]);
        }
    }

    /// <summary>
    /// Copies one flag onto every non-null caller; null entries in the list are skipped.
    /// </summary>
    public void UpdateMouseActiveFlag(bool mouseActive)
    {
        for (int i = 0; i < actionCallers.Count; i++)
        {
            if (actionCallers[i] != null)
            {
                actionCallers[i].mouseInputsActive = mouseActive;
            }
        }
    }

    /// <summary>
    /// Hovering counts only when every tracked touch is currently on the collider, and one
    /// off-collider touch clears it. With no tracked touches, a true input stays true.
    /// </summary>
    public void UpdateHovering(bool isOver)
    {
        //set the state
        if (isOver)
        {
            curserIsOver = true;

            //go though the touches and make sure they are not over the collider
            for (int i = 0; i < currentTouches.Count; i++)
            {
                if (curserIsOver == true && currentTouches[i].currentlyOnCollider == false)
                    curserIsOver = false;

            }
        }
        else
        {
            curserIsOver = isOver;
        }
    }

    /// <summary>
    /// A Began event always replaces any record with the same ID, so a reused ID starts fresh.
    /// Every other phase only refreshes a record that already exists, so an ID never seen as Began
    /// is ignored. Refreshed records are marked as on the collider.
    /// </summary>
    public void UpdateInputHit(CustomTouch touchData)
    {
        TouchPhase phase = touchData.touchPhase;
        switch (phase)
        {


            // The new record is marked as started on the collider. Callers such as the slider use
            // that flag to decide which touches they may take over.
            case TouchPhase.Began:

                CustomReciverTouch thisTouchB = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchB != null)
                    currentTouches.Remove(thisTouchB);

                CustomReciverTouch nTouchB = CreateReciverTouchFromCustomTouch(touchData);
                nTouchB.touchStartOnCollider = true;
                nTouchB.currentlyOnCollider = true;
                currentTouches.Add(nTouchB);

                break;
            case TouchPhase.Moved:


                CustomReciverTouch thisTouchM = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchM != null)
                {
                    thisTouchM.deltaTouch = touchData.deltaTouch;
                    thisTouchM.deltaTime = touchData.deltaTime;
                    thisTouchM.touchPhase = touchData.touchPhase;
                    thisTouchM.position = touchData.position;
                    thisTouchM.tapCount = touchData.tapCount;
                    thisTouchM.update = true;
                    thisTouchM.currentlyOnCollider = true;
                }


                break;
            case TouchPhase.Stationary:


                CustomReciverTouch thisTouchS = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchS != null)
                {
                    thisTouchS.deltaTouch = touchData.deltaTouch;
                    thisTouchS.deltaTime = touchData.deltaTime;
                    thisTouchS.touchPhase = touchData.touchPhase;
                    thisTouchS.position = touchData.position;
                    thisTouchS.tapCount = touchData.tapCount;
                    thisTouchS.update = true;
                    thisTouchS.currentlyOnCollider = true;
                }


                break;
            case TouchPhase.Ended:

                CustomReciverTouch thisTouchE = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchE != null)
                {
                    thisTouchE.deltaTouch = touchData.deltaTouch;
                    thisTouchE.deltaTime = touchData.deltaTime;
                    thisTouchE.touchPhase = touchData.touchPhase;
                    thisTouchE.position = touchData.position;
                    thisTouchE.tapCount = touchData.tapCount;
                    thisTouchE.update = true;
                    thisTouchE.currentlyOnCollider = true;
                }


                break;
            case TouchPhase.Canceled:


                CustomReciverTouch thisTouchC = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchC != null)
                {
                    thisTouchC.deltaTouch = touchData.deltaTouch;
                    thisTouchC.deltaTime = touchData.deltaTime;
                    thisTouchC.touchPhase = touchData.touchPhase;
                    thisTouchC.position = touchData.position;
                    thisTouchC.tapCount = touchData.tapCount;
                    thisTouchC.update = true;
                    thisTouchC.currentlyOnCollider = true;
                }

                break;
        }


    }

    /// <summary>
    /// Mirrors UpdateInputHit for touches outside the collider. Records are still kept, so a touch
    /// that began elsewhere is tracked with touchStartOnCollider false. A touch that slides off
    /// keeps its start flag but loses currentlyOnCollider.
    /// </summary>
    public void UpdateInputMiss(CustomTouch touchData)
    {
        TouchPhase phase = touchData.touchPhase;
        switch (phase)
        {


            case TouchPhase.Began:

                CustomReciverTouch thisTouchB = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchB != null)
                    currentTouches.Remove(thisTouchB);

                CustomReciverTouch nTouchB = CreateReciverTouchFromCustomTouch(touchData);
                nTouchB.touchStartOnCollider = false;
                nTouchB.currentlyOnCollider = false;
                currentTouches.Add(nTouchB);

                break;
            case TouchPhase.Moved:


                CustomReciverTouch thisTouchM = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchM != null)
                {
                    thisTouchM.deltaTouch = touchData.deltaTouch;
                    thisTouchM.deltaTime = touchData.deltaTime;
                    thisTouchM.touchPhase = touchData.touchPhase;
                    thisTouchM.position = touchData.position;
                    thisTouchM.tapCount = touchData.tapCount;
                    thisTouchM.update = true;
                    thisTouchM.currentlyOnCollider = false;
                }


                break;
            case TouchPhase.Stationary:


                CustomReciverTouch thisTouchS = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchS != null)
                {
                    thisTouchS.deltaTouch = touchData.deltaTouch;
                    thisTouchS.deltaTime = touchData.deltaTime;
                    thisTouchS.touchPhase = touchData.touchPhase;
                    thisTouchS.position = touchData.position;
                    thisTouchS.tapCount = touchData.tapCount;
                    thisTouchS.update = true;
                    thisTouchS.currentlyOnCollider = false;
                }


                break;
            case TouchPhase.Ended:

                CustomReciverTouch thisTouchE = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchE != null)
                {
                    thisTouchE.deltaTouch = touchData.deltaTouch;
                    thisTouchE.deltaTime = touchData.deltaTime;
                    thisTouchE.touchPhase = touchData.touchPhase;
                    thisTouchE.position = touchData.position;
                    thisTouchE.tapCount = touchData.tapCount;
                    thisTouchE.update = true;
                    thisTouchE.currentlyOnCollider = false;
                }


                break;
            case TouchPhase.Canceled:


                CustomReciverTouch thisTouchC = GetTouchCurrentTouchByID(touchData.touchID);
                if (thisTouchC != null)
                {
                    thisTouchC.deltaTouch = touchData.deltaTouch;
                    thisTouchC.deltaTime = touchData.deltaTime;
                    thisTouchC.touchPhase = touchData.touchPhase;
                    thisTouchC.position = touchData.position;
                    thisTouchC.tapCount = touchData.tapCount;
                    thisTouchC.update = true;
                    thisTouchC.currentlyOnCollider = false;
                }

                break;
        }

    }

    /// <summary>
    /// Linear search that returns the first record with a matching ID, or null when there is none.
    /// </summary>
    CustomReciverTouch GetTouchCurrentTouchByID(int ID)
    {

        for (int i = 0; i < currentTouches.Count; i++)
        {
            if (currentTouches[i].touchID == ID)
                return currentTouches[i];
        }

        return null;


    }
    /// <summary>
    /// Copies the event fields into a new record with update set, so the next dead-touch sweep
    /// keeps it. The two collider flags are left for the caller to set.
    /// </summary>
    CustomReciverTouch CreateReciverTouchFromCustomTouch(CustomTouch sourceTouch)
    {
        CustomReciverTouch newTouch = new CustomReciverTouch();

        newTouch.deltaTouch = sourceTouch.deltaTouch;
        newTouch.deltaTime = sourceTouch.deltaTime;
        newTouch.touchID = sourceTouch.touchID;
        newTouch.touchPhase = sourceTouch.touchPhase;
        newTouch.position = sourceTouch.position;
        newTouch.tapCount = sourceTouch.tapCount;
        newTouch.update = true;

        return newTouch;
    }

    /// <summary>
    /// Duplicate registrations are refused, so a caller's CallerUpdate runs at most once per
    /// ReciverUpdate.
    /// </summary>
    public void AddCaller(BaseCaller caller)
    {
        if (actionCallers.Contains(caller) == false)
            actionCallers.Add(caller);

    }
}
