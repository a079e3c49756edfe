/*
 * One button in a single-selection group. Firing it asks the manager to select this button's
 * index, and the manager calls SetSelected back so that either the selected or the deselected
 * texture switch runs.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MultiButonSelectAction : BaseAction
{
    public MultiButtonSelectManager selectManager;
    public int thisIndex;
    public SwitchTexureAction selectedSwitch;
    public SwitchTexureAction deselectedSwitch;

    public override void OnAction()
    {
        if ((UnityEngine.Object) this.selectManager != (UnityEngine.Object) null)
            this.selectManager.SetSelected(this.thisIndex);
    }

    public virtual void SetSelected(bool selected)
    {
        // Nothing runs unless both switches are assigned.
        if ((UnityEngine.Object) this.selectedSwitch != (UnityEngine.Object) null && (UnityEngine.Object) this.deselectedSwitch != (UnityEngine.Object) null)
        {
            if (selected)
                this.selectedSwitch.OnAction();
            else
                this.deselectedSwitch.OnAction();
        }
    }
}
