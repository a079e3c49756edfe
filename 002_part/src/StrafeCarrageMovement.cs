using UnityEngine;

public class StrafeCarrageMovement : BaseStrafeTrainMovement
{
	// Update is called once per frame
	public override void Update()
    {
		// Only forwards to the base; nothing is added here.
		base.Update();
	}

    public override void OnDestroyedAction()
	{
		// Check to see if you need to reset the next's puller if destroyed
		base.OnDestroyedAction();
	}
}
