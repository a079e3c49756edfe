using UnityEngine;

public class StartBugSenseTracking : MonoBehaviour
{
	void Start ()
	{
		#if UNITY_IPHONE && UNITY_EDITOR
            BugSense.BugSenseAppleConnector.startTracking("YOUR_BUGSENSE_API_KEY", "@bugsense 7.2.5"); 
        #endif
    }
}
