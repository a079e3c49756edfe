/*
 * Drives a submarine's surfacing. currentLerpPos moves at one unit per second toward 1 when raised
 * or 0 when not, and MoveSub maps it to a height between sunkPos and raisedPos and a pitch shaped
 * by raiseGraph. With willRaise set, the hull's Z plus the accumulated world movement is tested
 * against a random raisePoint; crossing it toggles raised once and spawns a bow wave. Nothing
 * updates while paused or once the linked SubmarineEnemy is dead.
 */
using UnityEngine;

[System.Serializable]
public class SubmarineManager : MonoBehaviour 
{
	public Transform subRoot;
	public bool raised = false;
	public float sunkPos = -0.7f;
	public float raisedPos = 0.7f;
	public float raiseAngle = 7;
	public AnimationCurve raiseGraph = new AnimationCurve();
	public Vector3 movement = new Vector3(0,0,0);
	public float minRaisePoint;
	public float maxRaisePoint;
	private float raisePoint;
	public bool willRaise;
	private float currentLerpPos;
	private GameManager gameManager;
	public SubmarineEnemy enemyManager;
	
	public GameObject bowWavePrefab;
	public Transform bowWaveAttachPoint;
	
	private float worldMoveDist;
	
	// Use this for initialization
	public virtual void  Start ()
	{
		if(raised) currentLerpPos = 1;
		else currentLerpPos = 0;
		MoveSub(currentLerpPos);
		raisePoint = Random.Range(minRaisePoint,maxRaisePoint);
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (CheckPause()|| checkDead()) return ;
		if(raised)
		{
			if(currentLerpPos < 1)
			{
				// currentLerpPos can pass 1 by up to one frame's deltaTime, but Mathf.Lerp clamps
				// its factor, so the height stays at raisedPos.
				currentLerpPos+= Time.deltaTime;
				MoveSub(currentLerpPos);
			}
		}
		else
		{
            if (currentLerpPos > 0)
			{
				currentLerpPos-= Time.deltaTime;
				MoveSub(currentLerpPos);
			}
		}
		
		if(subRoot != null)
		{
			if(willRaise)
			{
				worldMoveDist += GameManager.GetInstance().GetWorldMovement();
				if(subRoot.position.z + worldMoveDist > raisePoint)
				{
					// This toggles rather than sets, so a submarine that starts raised sinks at
					// this point instead.
					raised=!raised;
					willRaise = false;

					if(bowWavePrefab!=null && bowWaveAttachPoint != null)
					{
						GameObject wake = Instantiate(bowWavePrefab) as GameObject;
						if(wake!=null)
						{
							wake.transform.parent = bowWaveAttachPoint;
							wake.transform.localPosition = Vector3.zero;
						}
					}
				}
			}
			movement.y = 0;
			subRoot.position+= movement*Time.deltaTime;
		}
	}
	
	public virtual bool HasRisen()
	{
		// True only past the halfway point: 0.6 counts as risen, while 0.5 does not.
		// SubmarineEnemy uses this to choose its explosion.
		return (currentLerpPos <= 0.5f)?false:true;
	}
	
	public virtual void MoveSub(float lerpPos)
	{
		if(subRoot != null)
		{
			float localPosY = Mathf.Lerp(sunkPos,raisedPos,lerpPos);
			Vector3 localPos = subRoot.position;
			localPos.y = localPosY;
			subRoot.position = localPos;
			
			if(raised)
			{
				float angleX = Mathf.Lerp(0,-raiseAngle,raiseGraph.Evaluate(lerpPos));
				Vector3 localEuler = subRoot.eulerAngles;
				localEuler.x = angleX;
				subRoot.eulerAngles = localEuler;
			}
			else
			{
				float angleX = Mathf.Lerp(0,raiseAngle,raiseGraph.Evaluate(lerpPos));
				Vector3 localEuler = subRoot.eulerAngles;
				localEuler.x = angleX;
				subRoot.eulerAngles = localEuler;
			}
		}
	}
	
	/// <summary>
	/// Returns false on the frame the manager is first found, even when the game is paused.
	/// </summary>
	private bool CheckPause()
	{
		if(gameManager == null)
		{
			gameManager = GameManager.GetInstance();
			if(gameManager.GetPaused()== true)
			{
				return false;
			}
		}else
		{
			return gameManager.GetPaused();
		}
		
		return gameManager.GetPaused();
	}
	
	
	private bool checkDead()
	{
		if(enemyManager == null)
		{
			enemyManager = GetComponent(typeof(SubmarineEnemy))as SubmarineEnemy;
			if(enemyManager==null)
			{
				return false;
			}
		}else
		{
			return enemyManager.IsDead();
		}
		return enemyManager.IsDead();
	}
}
