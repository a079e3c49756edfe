/*
 * When enabled, sets the device type that GlobalVars.BuildDevice reports in the Windows editor.
 */
using UnityEngine; 

[System.Serializable()]
public class ForcePlatform : MonoBehaviour
{
	public buildDevices forcePlatform = buildDevices.Mobile;

	public virtual void OnEnable()
	{
		GlobalVars.forcedTestingMode = forcePlatform;
	}
}
