/*
 * Forwards damage calls to an assigned PlayerDamageManager, so several hit objects can share one
 * health pool; without a manager it only logs this object's tag.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDamageReciver : MonoBehaviour
{
	public PlayerDamageManager damageManager;
	
	public virtual void TakeDamage(int ammount, bool nudge)
	{
		if(this.damageManager != null)
		{
			this.damageManager.TakeDamage(ammount, nudge);
		}
		else
		{
			Debug.Log("PlayerDamagerReciver with no damage manager with name: " + this.transform.tag);
		}
	}
	
	public virtual void TakeDamage(int ammount)
	{
		if(this.damageManager != null)
		{
			this.damageManager.TakeDamage(ammount);
		}
		else
		{
			Debug.Log("PlayerDamagerReciver with no damage manager with name: " + this.transform.tag);
		}
	}
}
