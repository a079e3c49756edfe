/*
 * Logs Down, Cancelled or Up depending on the base flags, with currentlyOn checked before
 * cancelled.
 */
using UnityEngine;
[System.Serializable]
public class TestAction : BaseAction {

    public override void OnAction()
    {
        if (currentlyOn)
            Down();
        else if (cancelled)
            Cancelled();
        else
            Up();
    }


    void Down()
    {


        Debug.Log("Down");
    }
    void Up()
    {
        Debug.Log("Up");
    }

    void Cancelled()
    {
        Debug.Log("Cancelled");
    }

}
