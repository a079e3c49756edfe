/*
 * A virtual on-screen joystick driven by touches from the shared InputReciver. CallerUpdate adopts
 * a touch that started on the collider and puts the stick center where it began. While tracking,
 * it turns that touch's world-space offset from the center into stickPosition, clamped to
 * stickRadius, and stickAxisPosition, with each axis in -1..1, then fires the onJoyStickMoved
 * actions. When the touch ends, jumps too far or no touches remain, both values reset to zero and
 * a hide time is set. Update moves the stick and background transforms and fades their renderers
 * out once the touch is gone.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class JoyStickActionCaller : BaseCaller
{
    public Camera stickCamera;
    public float stickRadius;
    /// <summary>
    /// The world-space point where the adopted touch began. The background sits here, and
    /// stickPosition is an offset from it.
    /// </summary>
    private Vector2 stickCenter;
    public Vector2 stickAxisPosition;
    private Vector2 stickPosition;
    public Transform stickImage;
    public Transform backgroundImage;
    public Renderer stickImageRenderer;
    public Renderer backgroundImageRenderer;
    public List<BaseAction> onJoyStickMoved;
    /// <summary>
    /// The id of the touch driving the stick, or -1 when none is tracked.
    /// </summary>
    private int currentTouchID;
    /// <summary>
    /// The time after which Update starts fading the images, set one second after release.
    /// </summary>
    private float startHideTime;
    private Vector2 centPointOnScreen;
    /// <summary>
    /// The last screen position of the tracked touch, used to reject a jump of more than 0.7 of the
    /// screen height in one step.
    /// </summary>
    private Vector2 previousJoystickLoc;

    public JoyStickActionCaller()
    {
        this.stickCenter = new Vector2((float) 0, (float) 0);
        this.stickAxisPosition = new Vector2((float) 0, (float) 0);
        this.stickPosition = new Vector2((float) 0, (float) 0);
        this.onJoyStickMoved = new List<BaseAction>();
        this.currentTouchID = -1;
        this.centPointOnScreen = new Vector2((float) 0, (float) 0);
        this.previousJoystickLoc = new Vector2((float) 0, (float) 0);
    }

    public override void CallerUpdate()
    {
        JoyStickActionCaller joyStickActionCaller = this;
        // Without a camera the touch cannot be converted from screen to world space, so all input
        // is ignored.
        if ((UnityEngine.Object) this.stickCamera == (UnityEngine.Object) null) return;
        
        if (this.inputReciver.currentTouches.Count > 0)
        {
            int touchIndex;
            if (this.currentTouchID == -1)
            {
                touchIndex = 0;
                // The loop doesn't stop at a match, so if several touches started on the collider,
                // the last one in the list is adopted. A Stationary touch is adopted without
                // moving the center or showing the images.
                for (; touchIndex < this.inputReciver.currentTouches.Count; ++touchIndex)
                {
                    if (this.inputReciver.currentTouches[touchIndex].touchStartOnCollider)
                    {
                        this.currentTouchID = this.inputReciver.currentTouches[touchIndex].touchID;
                        if (this.inputReciver.currentTouches[touchIndex].touchPhase != TouchPhase.Stationary)
                        {
                            this.stickCenter = (Vector2) this.stickCamera.ScreenToWorldPoint((Vector3) this.inputReciver.currentTouches[touchIndex].position);
                            this.centPointOnScreen = this.inputReciver.currentTouches[touchIndex].position;
                            joyStickActionCaller.SetStickImageAlpha(1);
                        }
                    }
                }
            }
            else
            {
                bool touchFound = false;
                touchIndex = 0;
                for (; touchIndex < this.inputReciver.currentTouches.Count; ++touchIndex)
                {
                    if (this.inputReciver.currentTouches[touchIndex].touchID == this.currentTouchID)
                    {
                        // While the touch is still at its starting screen point, the jump
                        // reference is reset to that point. Otherwise the first check would be
                        // measured from an earlier touch's last position.
                        if (this.centPointOnScreen == this.inputReciver.currentTouches[touchIndex].position)
                            this.previousJoystickLoc = this.inputReciver.currentTouches[touchIndex].position;
                        // A step larger than 70% of the screen height (over 756 pixels on a
                        // 1080-pixel screen) drops tracking and removes that touch from the shared
                        // list. The break leaves touchFound false, so the reset below also runs.
                        if (!(Vector2.Distance(this.inputReciver.currentTouches[touchIndex].position, this.previousJoystickLoc) <= Screen.height * 0.7f))
                        {
                            this.currentTouchID = -1;
                            this.inputReciver.currentTouches.RemoveAt(touchIndex);
                            break;
                        }
                        this.previousJoystickLoc = this.inputReciver.currentTouches[touchIndex].position;
                        touchFound = true;
                        Vector2 touchWorldPoint = (Vector2) this.stickCamera.ScreenToWorldPoint((Vector3) this.inputReciver.currentTouches[touchIndex].position);
                        // Example: with stickRadius 2 and a touch 3 units right of center,
                        // direction is (1,0) and the distance 3 clamps to 2, giving stickPosition
                        // (2,0) and an axis of (1,0). A touch at offset (0.6,0.8) gives axis
                        // (0.3,0.4).
                        Vector2 direction = touchWorldPoint - this.stickCenter;
                        direction.Normalize();
                        float distance = Vector2.Distance(touchWorldPoint, this.stickCenter);
                        float stickRadius = this.stickRadius;
                        float min = (float) 0;
                        double max = (double) stickRadius;
                        float clampedDistance = Mathf.Clamp(distance, min, (float) max);
                        this.stickPosition = direction * clampedDistance;
                        // Dividing by stickRadius maps each axis to -1..1. With a zero radius,
                        // stickPosition is zero, and this check keeps the result at 0 instead of
                        // 0/0.
                        if ((double) this.stickPosition.x != 0)
                            this.stickAxisPosition.x = this.stickPosition.x / this.stickRadius;
                        else
                            this.stickAxisPosition.x = 0;
                        if ((double) this.stickPosition.y != 0)
                            this.stickAxisPosition.y = this.stickPosition.y / this.stickRadius;
                        else
                            this.stickAxisPosition.y = 0;
                        joyStickActionCaller.CallJoyStickMoved();
                    }
                }
                // The tracked touch is gone or was dropped above. Reset to the center, start the
                // one-second hide delay and report the zero position.
                if (!touchFound)
                {
                    this.currentTouchID = -1;
                    this.stickPosition = Vector2.zero;
                    this.stickAxisPosition = Vector2.zero;
                    this.startHideTime = Time.time + 1f;
                    joyStickActionCaller.CallJoyStickMoved();
                }
            }
        }
        else
        {
            // The hide time is set only on the call where tracking stops, but the zero position is
            // reported on every call while nothing touches.
            if (this.currentTouchID != -1)
                this.startHideTime = Time.time + 1f;
            this.currentTouchID = -1;
            this.stickPosition = Vector2.zero;
            this.stickAxisPosition = Vector2.zero;
            joyStickActionCaller.CallJoyStickMoved();
        }
    }

    public virtual void Update()
    {
        JoyStickActionCaller joyStickActionCaller = this;
        if ((UnityEngine.Object) this.stickImage == (UnityEngine.Object) null || (UnityEngine.Object) this.backgroundImage == (UnityEngine.Object) null) return;
        this.backgroundImage.position = (Vector3) this.stickCenter;
        int backgroundZ = 0;
        Vector3 backgroundLocalPosition = this.backgroundImage.localPosition;
        backgroundLocalPosition.z = (float) backgroundZ;
        this.backgroundImage.localPosition = backgroundLocalPosition;
        // The stick is drawn at its clamped offset from the center, at local z -15 against the
        // background's 0.
        this.stickImage.position = (Vector3) (this.stickPosition + this.stickCenter);
        int stickZ = -15;
        Vector3 stickLocalPosition = this.stickImage.localPosition;
        stickLocalPosition.z = (float) stickZ;
        this.stickImage.localPosition = stickLocalPosition;
        // The fade runs only while no touch is tracked and the hide time has passed, with alpha
        // equal to 1 minus the seconds since then. For example, released at t=10 gives
        // startHideTime 11, alpha 0.5 at t=11.5 and 0 by t=12. Since startHideTime starts at 0,
        // the images also fade out during the first second.
        if (this.currentTouchID != -1 || (double) this.startHideTime >= (double) Time.time)
            return;
        joyStickActionCaller.SetStickImageAlpha(1 - (Time.time - this.startHideTime));
    }

    private void SetStickImageAlpha(float val)
    {
        // Alpha is clamped to 0..1. At 0 both renderers are deactivated rather than drawn
        // transparent. Nothing changes unless both renderers are assigned.
        val = Mathf.Clamp(val, (float) 0, (float) 1);
        if ((UnityEngine.Object) this.stickImageRenderer != (UnityEngine.Object) null && (UnityEngine.Object) this.backgroundImageRenderer != (UnityEngine.Object) null)
        {
            if (!(val > 0))
            {
                this.stickImageRenderer.active = false;
                this.backgroundImageRenderer.active = false;
            }
            else
            {
                float stickAlpha = val;
                Color stickColor = this.stickImageRenderer.material.color;
                stickColor.a = stickAlpha;
                this.stickImageRenderer.material.color = stickColor;
                float backgroundAlpha = val;
                Color backgroundColor = this.backgroundImageRenderer.material.color;
                backgroundColor.a = backgroundAlpha;
                this.backgroundImageRenderer.material.color = backgroundColor;
                this.stickImageRenderer.active = true;
                this.backgroundImageRenderer.active = true;
            }
        }
    }

    private void CallJoyStickMoved()
    {
        // Unlike the button caller, this sets no currentlyOn or cancelled flags. Listeners such as
        // BindingjoyStickMovementAction read stickAxisPosition from this caller instead.
        for (int key = 0; key < this.onJoyStickMoved.Count; ++key)
        {
            if ((UnityEngine.Object) this.onJoyStickMoved[key] != (UnityEngine.Object) null)
                this.onJoyStickMoved[key].OnAction();
        }
    }
}
