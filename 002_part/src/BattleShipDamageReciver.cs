/*
 * Holds a ship reference and facing flag; TakeDamage does nothing here.
 */
using UnityEngine;

[System.Serializable]
public class BattleShipDamageReciver : MonoBehaviour {
	
	public BattleShipDamageReciver battleShip;
	public bool shipForward;
	
	public virtual void  TakeDamage (int ammount){
	}
}
