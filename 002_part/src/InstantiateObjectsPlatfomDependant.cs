/*
 * Spawns the prefab matching the device reported by GlobalVars.BuildDevice, skipping an unset one,
 * then destroys its own GameObject so it acts once.
 */
using UnityEngine;

[System.Serializable]
public class InstantiateObjectsPlatfomDependant : MonoBehaviour
{
	public GameObject PCObject;
	public GameObject mobileObject;
	public GameObject tabletObject;
	
	public virtual void OnEnable()
	{
		switch (GlobalVars.BuildDevice())
		{
			case buildDevices.PC:		CreateObject(PCObject);			break;
			case buildDevices.Mobile:	CreateObject(mobileObject);		break;
			case buildDevices.Tablet:	CreateObject(tabletObject);		break;
		}
		
		Destroy(gameObject);
	}
	
	private void CreateObject(GameObject obj)
	{
		if (obj != null)
			Instantiate(obj);
	}
}
