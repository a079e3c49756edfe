/*
 * Starts the bombing game from OnAction, or when OK or shoot is pressed while the game state is
 * WAIT.
 */
using UnityEngine;

public class TacticalImageButtonAction : BaseAction {

    private GameManager mnger;

    // Update is called once per frame
    public virtual void Update()
    {

        if (mnger == null)
            mnger = GameManager.GetInstance();

        // Input is only read in WAIT state.
        if (mnger != null && mnger.gameState == GameState.WAIT)
        {
            //PC INPUT
            if (BindingTest.ButtonDownGet(InputRequest.MenuNavOk) || BindingTest.ButtonDownGet(InputRequest.SHOOT))
                OnAction();
        }
    }


    public override void OnAction()
    {
        // The manager lookup is repeated here because OnAction can be called before any Update.
        if (mnger == null)
            mnger = GameManager.GetInstance();

        if (mnger != null)
            mnger.StartBombingGame();
    }


}
