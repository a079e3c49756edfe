using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class JoyStickActionCaller : BaseCaller
{
    public Camera stickCamera;
    public float stickRadius;
    private Vector2 stickCenter;
    public Vector2 stickAxisPosition;
    private Vector2 stickPosition;
    public Transform stickImage;
    public Transform backgroundImage;
    public Renderer stickImageRenderer;
    public Renderer backgroundImageRenderer;
    public List<BaseAction> onJoyStickMoved;
    private int currentTouchID;
    private float startHideTime;
    private Vector2 centPointOnScreen;
    private Vector2 previousJoystickLoc;

    public JoyStickActionCaller()
    {
        this.stickCenter = new Vector2((float) 0, (float) 0);
        this.stickAxisPosition = new Vector2((float) 0, (float) 0);
        this.stickPosition = new Vector2((float) 0, (float) 0);
        this.onJoyStickMoved = new List<BaseAction>();
        // -1 means no touch is tracking the stick; each place that releases the stick sets it back
        // to -1.
        this.currentTouchID = -1;
        this.centPointOnScreen = new Vector2((float) 0, (float) 0);
        this.previousJoystickLoc = new Vector2((float) 0, (float) 0);
    }

    public override void CallerUpdate()
    {
        JoyStickActionCaller joyStickActionCaller = this;
        if ((UnityEngine.Object) this.stickCamera == (UnityEngine.Object) null) return;
        
        if (this.inputReciver.currentTouches.Count > 0)
        {
            int key1;
            if (this.currentTouchID == -1)
            {
                key1 = 0;
                // The loop does not break, so when several new touches start on the collider the
                // last one is tracked.
                for (; key1 < this.inputReciver.currentTouches.Count; ++key1)
                {
                    if (this.inputReciver.currentTouches[key1].touchStartOnCollider)
                    {
                        this.currentTouchID = this.inputReciver.currentTouches[key1].touchID;
                        // A touch that is stationary when picked up is tracked, but the centre and
                        // visibility are not reset until a later frame.
                        if (this.inputReciver.currentTouches[key1].touchPhase != TouchPhase.Stationary)
                        {
                            this.stickCenter = (Vector2) this.stickCamera.ScreenToWorldPoint((Vector3) this.inputReciver.currentTouches[key1].position);
                            this.centPointOnScreen = this.inputReciver.currentTouches[key1].position;
                            joyStickActionCaller.SetStickImageAlpha(1);
                        }
                    }
                }
            }
            else
            {
                bool flag = false;
                key1 = 0;
                for (; key1 < this.inputReciver.currentTouches.Count; ++key1)
                {
                    if (this.inputReciver.currentTouches[key1].touchID == this.currentTouchID)
                    {
                        // On the first frame after capture the touch is still at the centre, so
                        // the jump check below measures from there rather than from an old
                        // location.
                        if (this.centPointOnScreen == this.inputReciver.currentTouches[key1].position)
                            this.previousJoystickLoc = this.inputReciver.currentTouches[key1].position;
                        // A jump of more than 70% of the screen height in one update counts as a
                        // lost touch: tracking is dropped and the touch is removed from the
                        // receiver's list. With height 1080 the limit is 756 pixels.
                        if (!(Vector2.Distance(this.inputReciver.currentTouches[key1].position, this.previousJoystickLoc) <= Screen.height * 0.7f))
                        {
                            this.currentTouchID = -1;
                            this.inputReciver.currentTouches.RemoveAt(key1);
                            break;
                        }
                        this.previousJoystickLoc = this.inputReciver.currentTouches[key1].position;
                        flag = true;
                        Vector2 vector2_1 = (Vector2) this.stickCamera.ScreenToWorldPoint((Vector3) this.inputReciver.currentTouches[key1].position);
                        Vector2 vector2_2 = vector2_1 - this.stickCenter;
                        vector2_2.Normalize();
                        float num = Vector2.Distance(vector2_1, this.stickCenter);
                        float stickRadius = this.stickRadius;
                        float min = (float) 0;
                        double max = (double) stickRadius;
                        // Distance is clamped to the radius so the knob stops at the rim. With
                        // radius 2 and the finger 5 units right of centre, stickPosition is (2,0)
                        // and the axis is (1,0).
                        float f1 = Mathf.Clamp(num, min, (float) max);
                        this.stickPosition = vector2_2 * f1;
                        // The zero checks keep the result at zero when the offset is zero, because
                        // a zero vector stays zero after Normalize.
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
                // The tracked touch is gone while other touches remain: the stick recentres and
                // fades out after one second.
                if (!flag)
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
            // The fade is only scheduled when a touch had been tracking, so idle frames do not
            // push startHideTime forward.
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
        // Z is set locally so the knob, at -15, draws in front of the background, at 0.
        this.backgroundImage.position = (Vector3) this.stickCenter;
        int num1 = 0;
        Vector3 localPosition1 = this.backgroundImage.localPosition;
        localPosition1.z = (float) num1;
        this.backgroundImage.localPosition = localPosition1;
        this.stickImage.position = (Vector3) (this.stickPosition + this.stickCenter);
        int num2 = -15;
        Vector3 localPosition2 = this.stickImage.localPosition;
        localPosition2.z = (float) num2;
        this.stickImage.localPosition = localPosition2;
        // The fade begins once startHideTime passes and drops alpha linearly over one second. Half
        // a second in, alpha is 0.5.
        if (this.currentTouchID != -1 || (double) this.startHideTime >= (double) Time.time)
            return;
        joyStickActionCaller.SetStickImageAlpha(1 - (Time.time - this.startHideTime));
    }

    private void SetStickImageAlpha(float val)
    {
        val = Mathf.Clamp(val, (float) 0, (float) 1);
        if ((UnityEngine.Object) this.stickImageRenderer != (UnityEngine.Object) null && (UnityEngine.Object) this.backgroundImageRenderer != (UnityEngine.Object) null)
        {
            // At zero alpha both renderers are switched off instead of drawing fully transparent.
            if (!(val > 0))
            {
                this.stickImageRenderer.active = false;
                this.backgroundImageRenderer.active = false;
            }
            else
            {
                float num1 = val;
                Color color1 = this.stickImageRenderer.material.color;
                color1.a = num1;
                this.stickImageRenderer.material.color = color1;
                float num2 = val;
                Color color2 = this.backgroundImageRenderer.material.color;
                color2.a = num2;
                this.backgroundImageRenderer.material.color = color2;
                this.stickImageRenderer.active = true;
                this.backgroundImageRenderer.active = true;
            }
        }
    }

    private void CallJoyStickMoved()
    {
        for (int key = 0; key < this.onJoyStickMoved.Count; ++key)
        {
            if ((UnityEngine.Object) this.onJoyStickMoved[key] != (UnityEngine.Object) null)
                this.onJoyStickMoved[key].OnAction();
        }
    }
}
