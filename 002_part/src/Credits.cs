/*
 * Builds the two-column backers list from the "Backers" text resource and lets a confirm or cancel
 * press run cancelAction. Start runs as a coroutine, fills both TextMesh columns, and then asks
 * scrollerAction to recalculate its visual bounds.
 */
using System;
using UnityEngine;
using System.Collections;

using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Credits : MonoBehaviour
{
    public TextMesh BackersListText;
    public TextMesh BackersListText2;
    public float TargetMoveSpeed = 500;
    public float MoveSpeed = 500;
    public float EndPoss = -123001;
    public float startPause = 1;
    private float currentStartPause;
    public ScrollerActionCaller scrollerAction;
    public BaseAction cancelAction;
    public float FadeOutVar;

    public virtual IEnumerator  Start()
    {
        // Set up mini options
        GlobalVars.MiniLoadOptions();

        TextAsset  textAsset = Resources.Load("Backers") as TextAsset;
        string Bstr = textAsset.ToString();
        string[] Lines = Bstr.Split(new char[] { '\n' });
        string line1 = string.Empty;
        string line2 = string.Empty;

        for (int i = 0; i < Lines.Length; i += 2)
        {
            if (Lines.Length > (i + 1))
            {
                line1 += Lines[i] + "\n";
                line2 += Lines[i + 1] + "\n";
            }
            else
            {
                line1 += Lines[i] + "\n";
            }

            // Yields one frame per pair, so a long list is built over several frames instead of in
            // a single one.
            yield return null;
        }


        BackersListText.text = line1 ;
        BackersListText2.text = line2 ;

        // Runs only after both columns are assigned, so it sees the final text.
        if (scrollerAction != null)
            scrollerAction.CalculateVisualBounds();

        yield return null;
    }

    public virtual void Update()
    {
        BindingTest.UpdateButtonBits();
        // Confirm and cancel both trigger the same cancelAction, when one is set.
        if ((BindingTest.ButtonDownGet(InputRequest.MenuNavOk)) || (BindingTest.ButtonDownGet(InputRequest.MenuNavCancel)))
        {
            if (cancelAction != null)
                cancelAction.OnAction();
        }
    }

    public virtual void Main()
    {
    }
}
