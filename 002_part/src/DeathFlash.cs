using UnityEngine;

/// <summary>
/// The red flash when the player crashes. Setting ObjActive starts it; it stays on for FlashTime
/// seconds (its strength is 1 - FlashTimer / FlashTime) and then switches itself off.
/// </summary>
[System.Serializable]
public class DeathFlash : MonoBehaviour
{
	public bool ObjActive;
	public float FlashTime = 1;
	public float FlashTimer;

	public virtual void Update()
	{
		if(ObjActive)
		{
			FlashTimer += Time.deltaTime;
			if(FlashTimer >= FlashTime)
			{
				FlashTimer = 0;
				ObjActive = false;
			}
		}
	}
}
