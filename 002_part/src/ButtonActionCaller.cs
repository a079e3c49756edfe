/*
 * Turns touch, mouse-hover and controller input into button events by running lists of BaseAction
 * components. On each call, CallerUpdate reads the shared InputReciver. With no touches it fires
 * the hover or hover-up list, but only while mouseInputsActive is set. With touches it walks each
 * touch and moves the private CurrentlyOn flag through down, cancel and up transitions. The
 * controller methods clear mouseInputsActive and fire the lists directly. Before each action's
 * OnAction runs, its currentlyOn and cancelled fields are set to describe the event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class ButtonActionCaller : BaseCaller
{
    /// <summary>
    /// When true, a touch that began elsewhere can press the button by sliding onto its collider.
    /// When false, every transition also needs touchStartOnCollider.
    /// </summary>
    public bool allowMoveOnTo;
    public List<BaseAction> onDownAction;
    public List<BaseAction> onUpAction;
    public List<BaseAction> onHoverDownAction;
    public List<BaseAction> onHoverUpAction;
    public List<BaseAction> onCanceledAction;
    /// <summary>
    /// Records whether a touch is pressing the button, so a slide-on press and a slide-off cancel
    /// fire once per crossing rather than on every Moved frame.
    /// </summary>
    private bool CurrentlyOn;

    public ButtonActionCaller()
    {
        this.onDownAction = new List<BaseAction>();
        this.onUpAction = new List<BaseAction>();
        this.onHoverDownAction = new List<BaseAction>();
        this.onHoverUpAction = new List<BaseAction>();
        this.onCanceledAction = new List<BaseAction>();
    }

    public override void OnEnable() { base.OnEnable(); }

    public override void CallerUpdate()
    {
        ButtonActionCaller buttonActionCaller = this;
        if (this.inputReciver.currentTouches.Count <= 0)
        {
            // The hover lists fire on every call, not only on change: hover-down while the cursor
            // is over the collider, hover-up otherwise.
            if (!this.mouseInputsActive)
                return;
            if (this.inputReciver.curserIsOver)
                buttonActionCaller.CallHoverActions();
            else
                buttonActionCaller.CallHoverUpActions();
        }
        else
        {
            // Every touch is checked in turn against one shared CurrentlyOn flag, so with two
            // touches one call can fire both a down and a cancel. Stationary touches match no
            // branch.
            for (int key = 0; key < this.inputReciver.currentTouches.Count; ++key)
            {
                if (this.allowMoveOnTo)
                {
                    if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Began && this.inputReciver.currentTouches[key].currentlyOnCollider)
                    {
                        buttonActionCaller.CallDownActions();
                        this.CurrentlyOn = true;
                    }
                    else if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Moved && this.inputReciver.currentTouches[key].currentlyOnCollider && !this.CurrentlyOn)
                    {
                        buttonActionCaller.CallDownActions();
                        this.CurrentlyOn = true;
                    }
                    else if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Moved && !this.inputReciver.currentTouches[key].currentlyOnCollider && this.CurrentlyOn)
                    {
                        buttonActionCaller.CallCancelledActions();
                        this.CurrentlyOn = false;
                    }
                    else if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Ended && this.inputReciver.currentTouches[key].currentlyOnCollider)
                    {
                        buttonActionCaller.CallUpActions();
                        this.CurrentlyOn = false;
                    }
                }
                else
                {
                    // These are the same transitions as above, but each also needs the touch to
                    // have started on this collider, so a drag from elsewhere never presses or
                    // cancels the button.
                    if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Began && this.inputReciver.currentTouches[key].currentlyOnCollider && this.inputReciver.currentTouches[key].touchStartOnCollider)
                    {
                        buttonActionCaller.CallDownActions();
                        this.CurrentlyOn = true;
                    }
                    else if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Moved && this.inputReciver.currentTouches[key].touchStartOnCollider && this.inputReciver.currentTouches[key].currentlyOnCollider && !this.CurrentlyOn)
                    {
                        buttonActionCaller.CallDownActions();
                        this.CurrentlyOn = true;
                    }
                    else if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Moved && !this.inputReciver.currentTouches[key].currentlyOnCollider && this.CurrentlyOn && this.inputReciver.currentTouches[key].touchStartOnCollider)
                    {
                        buttonActionCaller.CallCancelledActions();
                        this.CurrentlyOn = false;
                    }
                    else if (this.inputReciver.currentTouches[key].touchPhase == TouchPhase.Ended && this.inputReciver.currentTouches[key].currentlyOnCollider && this.inputReciver.currentTouches[key].touchStartOnCollider)
                    {
                        buttonActionCaller.CallUpActions();
                        this.CurrentlyOn = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing mouseInputsActive makes the no-touch branch of CallerUpdate return early, so mouse
    /// hover stops overriding the controller's hover state.
    /// </summary>
    public virtual void ControllerHoverDown()
    {
        ButtonActionCaller actionCaller = this;
        this.mouseInputsActive = false;
        actionCaller.CallHoverActions();
    }

    public virtual void ControllerHoverUp()
    {
        ButtonActionCaller actionCaller = this;
        this.mouseInputsActive = false;
        actionCaller.CallHoverUpActions();
    }

    /// <summary>
    /// A controller press acts as a full click: the down list, then the up list, in the same call,
    /// with no chance of a cancel.
    /// </summary>
    public virtual void ControllerButtonPress()
    {
        ButtonActionCaller actionCaller = this;
        this.mouseInputsActive = false;
        actionCaller.CallDownActions();
        actionCaller.CallUpActions();
    }

    /// <summary>
    /// Null entries are skipped. Each action is marked currentlyOn and not cancelled before
    /// OnAction, so an action placed in several lists can read which event fired it.
    /// </summary>
    private void CallDownActions()
    {
        for (int key = 0; key < this.onDownAction.Count; ++key)
        {
            if ((UnityEngine.Object) this.onDownAction[key] != (UnityEngine.Object) null)
            {
                this.onDownAction[key].currentlyOn = true;
                this.onDownAction[key].cancelled = false;
                this.onDownAction[key].OnAction();
            }
        }
    }

    private void CallUpActions()
    {
        for (int key = 0; key < this.onUpAction.Count; ++key)
        {
            if ((UnityEngine.Object) this.onUpAction[key] != (UnityEngine.Object) null)
            {
                this.onUpAction[key].currentlyOn = false;
                this.onUpAction[key].cancelled = false;
                this.onUpAction[key].OnAction();
            }
        }
    }

    /// <summary>
    /// Cancel is the only event that sets cancelled to true. It fires when a pressing touch moves
    /// off the collider.
    /// </summary>
    private void CallCancelledActions()
    {
        for (int key = 0; key < this.onCanceledAction.Count; ++key)
        {
            if ((UnityEngine.Object) this.onCanceledAction[key] != (UnityEngine.Object) null)
            {
                this.onCanceledAction[key].currentlyOn = false;
                this.onCanceledAction[key].cancelled = true;
                this.onCanceledAction[key].OnAction();
            }
        }
    }

    /// <summary>
    /// Hover-down mirrors a press (currentlyOn true) and hover-up mirrors a release.
    /// </summary>
    private void CallHoverActions()
    {
        for (int key = 0; key < this.onHoverDownAction.Count; ++key)
        {
            if ((UnityEngine.Object) this.onHoverDownAction[key] != (UnityEngine.Object) null)
            {
                this.onHoverDownAction[key].currentlyOn = true;
                this.onHoverDownAction[key].cancelled = false;
                this.onHoverDownAction[key].OnAction();
            }
        }
    }

    private void CallHoverUpActions()
    {
        for (int key = 0; key < this.onHoverUpAction.Count; ++key)
        {
            if ((UnityEngine.Object) this.onHoverUpAction[key] != (UnityEngine.Object) null)
            {
                this.onHoverUpAction[key].currentlyOn = false;
                this.onHoverUpAction[key].cancelled = false;
                this.onHoverUpAction[key].OnAction();
            }
        }
    }
}
