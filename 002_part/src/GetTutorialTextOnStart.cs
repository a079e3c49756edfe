/*
 * At Start, requests one tutorial text object from a stage and parents it under this object at its
 * local origin. Non-PC builds use mobileTextID, and a non-empty controllerSpecificTextID takes
 * priority when an Xbox controller is plugged in. The left and right anchors are passed only when
 * both are set.
 */
using UnityEngine;

public class GetTutorialTextOnStart : MonoBehaviour 
{
	public BaseTutorialStage tutorialStage;
	public string textID;
	public string controllerSpecificTextID;
    public string mobileTextID;
	public Transform textLeft;
	public Transform textRight;

    public GetTutorialTextOnStart()
    {
        textID = string.Empty;
        controllerSpecificTextID = string.Empty;
        mobileTextID = string.Empty;
    }

	public virtual void Start()
	{
        // Runs before the controller check, so on non-PC builds a plugged-in controller still
        // overrides the mobile ID.
        if (GlobalVars.BuildDevice() != buildDevices.PC)
        {
            textID = mobileTextID;
        }
		if(tutorialStage != null)
		{
			GameObject go = null;
			if(textLeft != null && textRight != null)
            {   // Left and right text 
				if(controllerSpecificTextID.Length > 0)
                {
					if(BindingTest.GetXboxControllerPluggedIn())
						go = tutorialStage.GetTutorialText(controllerSpecificTextID, textLeft, textRight);
		
                    else
						go = tutorialStage.GetTutorialText(textID, textLeft, textRight);
				}
                else
					go = tutorialStage.GetTutorialText(textID, textLeft, textRight);
			}
            else
            {   
				if(controllerSpecificTextID.Length > 0)
                {   // Middle text
					if(BindingTest.GetXboxControllerPluggedIn())
						go = tutorialStage.GetTutorialText(controllerSpecificTextID);
		
                    else
						go = tutorialStage.GetTutorialText(textID);
				}
                else
					go = tutorialStage.GetTutorialText(textID);
			}
	
			// A null result, from a missing manager or missing text, is skipped.
			if(go != null)
            {
				go.transform.parent = transform;
				go.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            }

		}
	}
}
