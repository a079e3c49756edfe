/*
 * Action that, when fired, copies the linked joystick caller's stickAxisPosition into the static
 * BindingTest.onScreenValue, and does nothing when no caller is set.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BindingjoyStickMovementAction : BaseAction
{
    public JoyStickActionCaller joyStickActionCaller;

    public override void OnAction()
    {
        if ((UnityEngine.Object) this.joyStickActionCaller != (UnityEngine.Object) null)
            BindingTest.onScreenValue = this.joyStickActionCaller.stickAxisPosition;
    }
}
