/*
 * Continues past the flicker screen: Update polls each frame for a menu OK or shoot press, then
 * runs OnAction and the object creator if one is set.
 */
using UnityEngine;

[System.Serializable]
public class StrafeGrainScreenContinueAction : BaseAction {
	
	private GameManager gameManager;
	public CreateObjectAction objectCreator;
	
	public StrafeGrainScreenContinueAction()
	{
		
	}
	
	public virtual void Start()
	{
		gameManager = GameManager.GetInstance() as GameManager;
	}
	
	public virtual void Update()
	{	
		if(BindingTest.ButtonDownGet(InputRequest.MenuNavOk)    ||    BindingTest.ButtonDownGet(InputRequest.SHOOT))
		{
			OnAction();
			if(objectCreator != null)
				objectCreator.OnAction();
		}
	}
	
	public override void OnAction()
	{
		// Fetched again here in case Start found no game manager; if there is still none, the
		// press is ignored.
		if(gameManager == null)
		{
			gameManager = GameManager.GetInstance() as GameManager;
			
			if(gameManager == null)
				return;
		}
		
		gameManager.FlickScreenContinue();
	}
}
