/*
 * Base component for input callers. On enable it looks for an InputReciver on the same object if
 * none is assigned, registers itself through AddCaller and turns mouseInputsActive off. Subclasses
 * override CallerUpdate.
 */
using System;
using UnityEngine;

[Serializable]
public class BaseCaller : MonoBehaviour
{
    public InputReciver inputReciver;
    public bool controllerSelected;
    public bool mouseInputsActive;

    public BaseCaller() { this.mouseInputsActive = true; }

    public virtual void OnEnable()
    {
        if ((UnityEngine.Object) this.inputReciver == (UnityEngine.Object) null)
            this.inputReciver = this.GetComponent(typeof (InputReciver)) as InputReciver;
        // If the lookup also finds nothing, the caller is only logged and never registered.
        if ((UnityEngine.Object) this.inputReciver == (UnityEngine.Object) null)
            Debug.Log( ((string)"Missing InputReciver On Object ") + this.name);
        else
            this.inputReciver.AddCaller(this);
        this.mouseInputsActive = false;
    }

    public virtual void CallerUpdate() { Debug.Log(((string)"DONT CALL THIS BASE CLASS!!!")); }
}
