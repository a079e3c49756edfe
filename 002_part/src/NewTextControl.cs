using UnityEngine;

/// <summary>
/// Fades the dogfight text camera's overlay: CurrentFadeVar runs toward 1 while OnOff is set and
/// toward 0 while it is not, taking one second for the whole way.
/// </summary>
[System.Serializable]
public class NewTextControl : MonoBehaviour
{
	public bool OnOff;
	public float CurrentFadeVar;

	public virtual void Update()
	{
		if(OnOff)
			CurrentFadeVar = Mathf.Min(CurrentFadeVar + Time.deltaTime, 1);
		else
			CurrentFadeVar = Mathf.Max(CurrentFadeVar - Time.deltaTime, 0);
	}
}
