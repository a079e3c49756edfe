/*
 * An enemy that steers a spawned target object around a looping list of waypoints. Start sorts the
 * child SingleSoldierNode components by pathIndex, stores their local positions in travelNodes
 * and, in play mode, spawns targetPrefab as a child at the first node. Update skips movement
 * during an intro pause. Movement waits until the player plane's ground point comes within
 * startMovementDistance, then turns the target toward the current node and moves it forward.
 * UpdateEditor renumbers and links the child nodes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
[ExecuteInEditMode]
public class PathFollowerManager : BaseEnemy 
{

	public GameObject targetPrefab;
	public Vector3[] travelNodes;
	public float currentSpeed =1;
	public float turnSpeed = 1;
	public float movementSpeed = 1;
	private float currentTurnSpeed = 1;
	private float currentMovementSpeed = 1;
	private Transform target;
	private int currentIndex;
	private EnemyLiveDeadSwitch liveDeadSwitch;
	private GameManager gameMngr;
	public Transform planePos;
	private bool movementAllowed;
	public float startMovementDistance = 25f;
	
	public override void Start()
	{
		SingleSoldierNode[] nodeScripts= gameObject.GetComponentsInChildren<SingleSoldierNode>();
		List<SingleSoldierNode> nodeList = null;
		
		// travelNodes holds node local positions, which match the target's local space only for
		// nodes placed directly under this object.
		if(nodeScripts!= null)
		{
			nodeList = new List<SingleSoldierNode>(nodeScripts);
			NodeSorter nodeSorter = new NodeSorter();
			nodeList.Sort(nodeSorter);
			travelNodes = new Vector3[nodeList.Count];
			for (int i=0;i<nodeList.Count;i++)
			{
				 travelNodes[i] = nodeList[i].transform.localPosition;
			}
		}
		
		
		// Start also runs in the editor because of ExecuteInEditMode; the isPlaying check stops
		// the editor from spawning targets.
		if(targetPrefab != null && Application.isPlaying)
		{
			GameObject targetGO;
			targetGO = Instantiate(targetPrefab) as GameObject;
			if(targetGO != null)
			{
				liveDeadSwitch = targetGO.GetComponent<EnemyLiveDeadSwitch>();
				targetGO.transform.parent = transform;
				if(travelNodes.Length > 0)
				{
					targetGO.transform.localPosition = travelNodes[0];
				}
				else
				{
					targetGO.transform.localPosition = new Vector3(0,0,0);
				}
				
				target = targetGO.transform;
				if(nodeList.Count >= 2)
					target.LookAt(nodeList[1].transform.position,new Vector3(0,1,0));
			}
		}
		
		GetPlayer();
		
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
		
		if(gameMngr == null)
		{
			gameMngr = GameManager.GetInstance();
		}
		
		if(gameMngr != null)
		{
			if(gameMngr.GetIntroExcludedsPaused()== true) return ;
		}
		updateMovement();
	}
	
	
	public override void TakeDamage (int damage)
	{
		base.TakeDamage (damage);
		
		if(health <= 0)
		{
			DeathActions();
		}
	}
	
	public override void DeathActions()
	{
		if(deadActionsDone)return;
		
		base.DeathActions();
		
		if(liveDeadSwitch != null)liveDeadSwitch.alive = false;
	}
	
	
	private void updateMovement()
	{
		if(health <=0)return;
		
		// Until the plane is in range, a frame only tests distance, and steering starts the next
		// frame. With the default 25, a ground distance of 30 keeps waiting, while 25 or less
		// starts it.
		if(!movementAllowed)
		{
			if(planePos == null)GetPlayer();
			if(planePos != null)
			{
				Vector3 planePosFlat = planePos.transform.position;
				planePosFlat.y = 0;
				if(!(Vector3.Distance(transform.position,planePosFlat)> startMovementDistance))movementAllowed = true;
			}else
			{
				return ;
			}
		}
		else
		{
			currentTurnSpeed = turnSpeed * currentSpeed;
			currentMovementSpeed = movementSpeed*currentSpeed;
			
			if(target != null)
			{
				if(travelNodes.Length >0)
				{
					// A node counts as reached within 0.25 units. After the last node, the index
					// wraps to 0, so the path repeats.
					if(Vector3.Distance(target.localPosition,travelNodes[currentIndex])< 0.25f)
					{
						currentIndex++;
						if(currentIndex >= travelNodes.Length)currentIndex = 0;
					}
					
					UpdateAngle(travelNodes[currentIndex],currentTurnSpeed);
					
					Vector3 movement = target.forward*currentMovementSpeed;
					target.transform.localPosition = target.transform.localPosition+movement*Time.deltaTime;
				}
				
			}
		}
	}
	
	
	/// <summary>
	/// Turns the target about world Y by the angle from CalculateAngle times deltaTime times the
	/// turn speed. The sign of PointSideTest picks whether to add or subtract, and a NaN result
	/// gives no turn.
	/// </summary>
	public virtual void UpdateAngle (Vector3 targetPoint, float targetTurnSpeed)
	{
		
		float angle = CalculateAngle.CalclulateAngleDeg(target.transform.localPosition,target.transform.localPosition+target.transform.forward,targetPoint);
		float failSafe = PointSideTest(targetPoint,target.transform.localPosition,target.transform.localPosition+target.transform.forward);
		
		if(failSafe > 0)
		{
			float testAngle = angle*(Time.deltaTime*targetTurnSpeed);
			if(float.IsNaN(testAngle))testAngle= 0;
			
			float NangleY =target.transform.eulerAngles.y+testAngle;
			Vector3 NlocalEulerY =target.transform.eulerAngles;
			NlocalEulerY.y = NangleY;
			target.transform.eulerAngles = NlocalEulerY;
		}else
		{
			float testAngle = angle*(Time.deltaTime*targetTurnSpeed);
			if(float.IsNaN(testAngle))testAngle= 0;
			
			float angleY = target.transform.eulerAngles.y - testAngle;
			
			Vector3 localEulerY = target.transform.eulerAngles;
			localEulerY.y = angleY;
			target.transform.eulerAngles = localEulerY;
		}
	}
	
	/// <summary>
	/// With more than two nodes, sorts them by pathIndex, renumbers and renames them 0 to n-1, and
	/// points each nextPoint at the following node, with the last pointing back to the first.
	/// </summary>
	public virtual void UpdateEditor()
	{
		SingleSoldierNode[] nodeScripts= gameObject.GetComponentsInChildren<SingleSoldierNode>();
		List<SingleSoldierNode> nodeList = null;
		
		if(nodeScripts!= null)
		{
			nodeList = new List<SingleSoldierNode>(nodeScripts);
			
			if(nodeList.Count > 2)
			{
				NodeSorter nodeSorter = new NodeSorter();
				nodeList.Sort(nodeSorter);
				
				for (int i=0;i<nodeList.Count-1;i++)
				{
					nodeList[i].pathIndex = i;
					nodeList[i].gameObject.name = i.ToString();
					nodeList[i].nextPoint = nodeList[i+1].transform.position;
				}
				
				nodeList[nodeList.Count-1].nextPoint = nodeList[0].transform.position;
				nodeList[nodeList.Count-1].pathIndex = nodeList.Count-1;
				nodeList[nodeList.Count-1].gameObject.name = (nodeList.Count-1).ToString();
			}
		}
	}
	
	/// <summary>
	/// Cross product in the XZ plane of the heading and the vector from testPoint to p2. For
	/// example, heading +Z from the origin with the point at x 1 gives 1, so UpdateAngle adds yaw
	/// and turns toward it.
	/// </summary>
	private float PointSideTest(Vector3 testPoint, Vector3 p1, Vector3 p2)
	{
		Vector2 v1 = new Vector2((p2.x - p1.x),(p2.z - p1.z));
		Vector2 v2 = new Vector2((p2.x - testPoint.x),(p2.z - testPoint.z));

		return CrossProd(v1,v2);
	}

	private float CrossProd (Vector2 p1, Vector2 p2)
	{
		return ((p1.x*p2.y)- (p1.y*p2.x));
	}
	
	public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position,0.4f);
	}
	
	/// <summary>
	/// Searches the scene only while planePos is unset; updateMovement retries each frame until a
	/// plane is found.
	/// </summary>
	public virtual void GetPlayer()
	{
		if(planePos == null)
		{
			StrafePlayerControl plane = FindObjectOfType(typeof(StrafePlayerControl)) as StrafePlayerControl;
			if(plane != null)planePos = plane.transform;
		}
	}
	
	
	[System.Serializable]
	public class NodeSorter: IComparer<SingleSoldierNode>
	{

		/// <summary>
		/// Orders nodes by ascending pathIndex. Equal indices compare as 0, so List.Sort may leave
		/// them in either order.
		/// </summary>
		public int Compare(SingleSoldierNode a, SingleSoldierNode b)
		{
			if(a.pathIndex > b.pathIndex)return 1;
			else if(a.pathIndex == b.pathIndex)return 0;
			else return -1;
		}
	}
}
