/*
 * Moves a train car forward along its local Z while its health component is alive. Once it dies,
 * it waits about 0.95 seconds and then deals 100 damage to the next car's health component.
 */
using UnityEngine;

[System.Serializable]
public class BombingTrainMovement : MonoBehaviour 
{
	public float trainSpeed = 1;
	public BombingTrainMovement nextTrain;
	public BaseEnemy healthManager;
	private Transform thisTrans;
	private GameManager gameMnger;
	private bool killedNext;
	private bool killDone = false;
	private float killedTime;
	
	// Use this for initialization
	public virtual void  Start ()
	{
		killedNext = false;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if(IsPaused())return;
		
		if(healthManager == null)return;
		
		if(thisTrans == null)
		{
			thisTrans = gameObject.transform;
		}else
		{
			if(healthManager.IsDead() == false)
			{
				Vector3 newPos = thisTrans.localPosition;
				newPos.z = thisTrans.localPosition.z + trainSpeed*Time.deltaTime;
				thisTrans.localPosition = newPos;
			}else
			{
				if(nextTrain != null)
				{
					if(killedNext == false)
					{
						killedTime = Time.time;
						killedNext = true;
						killDone = false;
					}
				}
				
				// Example: if the car died at Time.time 10.0, the next car is hit on the first
				// frame at or after 10.95. killDone keeps this to a single hit.
				if((killedTime+0.95f)<= Time.time)
				{
					if(killDone == false && nextTrain!=null)
					{
						nextTrain.healthManager.TakeDamage(100);
						killDone = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns false on the frame it first looks up the GameManager, then reports the manager's
	/// pause state.
	/// </summary>
	private bool IsPaused()
	{
		if(gameMnger == null)
		{
			gameMnger = GameManager.GetInstance();
		}else
		{
			return gameMnger.GetPaused();
			
		}
		return false;
	}
}
