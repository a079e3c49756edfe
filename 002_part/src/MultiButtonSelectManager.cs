/*
 * Holds the selected index for a group of MultiButonSelectAction buttons and applies the starting
 * currentSelected at Start.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MultiButtonSelectManager : MonoBehaviour
{
    public int currentSelected;
    public MultiButonSelectAction[] buttons;

    public MultiButtonSelectManager() { this.buttons = new MultiButonSelectAction[0]; }

    public virtual void Start()
    {
        this.SetSelected(this.currentSelected);
    }

    /// <summary>
    /// Every non-null button whose thisIndex matches is selected, and all others are deselected.
    /// Buttons sharing an index select together, and an index no button holds deselects them all.
    /// </summary>
    public virtual void SetSelected(int index)
    {
        this.currentSelected = index;
        for (int key = 0; key < ((Array) this.buttons).Length; ++key)
        {
            if ((UnityEngine.Object) this.buttons[key] != (UnityEngine.Object) null)
            {
                if (this.buttons[key].thisIndex == index)
                    this.buttons[key].SetSelected(true);
                else
                    this.buttons[key].SetSelected(false);
            }
        }
    }
}
