/*
 * Passes an alive or dead state straight to its assigned multi-material live/dead switch.
 */
using UnityEngine;

[System.Serializable]
public class BombingTargetMultiPart : MonoBehaviour 
{
	public EnemyLiveDeadSwitchMultiMateral liveDeadSwitch;
	
	public virtual void SetAlivePart (bool alive)
	{
		liveDeadSwitch.alive = alive;
	}
	
}
