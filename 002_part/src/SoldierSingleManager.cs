using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs in edit mode as well, so Start and Update also fire in the editor and must cope with
/// missing nodes, prefab or player.
/// </summary>
[System.Serializable]
[ExecuteInEditMode]
public class SoldierSingleManager : BaseEnemy
{
	public GameObject soldierPrefab;				// The prefab to spawn for the soldier
	
	/// <summary>
	/// One waypoint of the patrol path, held in the parent's local space; a fire node makes the
	/// soldier stop and shoot on arrival.
	/// </summary>
	[System.Serializable]
	public class TravelNode
	{
		public Vector3 travelNode;
		public bool fireNode;
		public TravelNode()
		{
			travelNode = new Vector3();
			// New nodes default to firing, so a node added without setting this flag makes the
			// soldier stop and shoot there.
			fireNode = true;
		}
	}
	/// <summary>
	/// Rebuilt in Start from the child path nodes, so values edited here are overwritten at run
	/// time.
	/// </summary>
	public TravelNode[] travelNodes;

	public float currentSpeed = 1.0f;				// The current speed of the soldiers (used to speed up the soldiers as they get hit)
	public float turnSpeed = 1.0f;					// The speed at which they turn while moving
	public float movementSpeed = 1.0f;				// The movement speed of the soldier

	float currentTurnSpeed = 1.0f;					// Used to track the current turn speed (turn speed * current speed)
	float currentMovementSpeed = 1.0f;				// Used to track the current movement speed (movement speed * current speed)

	Transform soldier;								// Track the object that is the soldier
	SoldierAnimationController soldierAnimator;		// Track the soldier animatoin

	int currentIndex = 0;							// The index of the currently moved to node
	public Transform playerPos;						// Track the player for shooting
	GameManager gameMngr;							// Track the game manager for moving the soldier


	// Make sure the player is in range of the soldier before they start moving and firing
	bool movementAllowed = false;

	// The distance range from the player, that the soldier will in clude the player in their gaurd area
	public float startMovementDistance = 25.0f;

	float fireSpeedAjust = 1.0f;	// Use this to slow down the runner when firing in order for the walking animation to sync up with the movement

	bool firing = false;			// Used to track if the soldier is firing or not 
	bool fireAnimationLastUpdate = false;				// Used to track the fire animation state of the last update

	// The distance away from a node that is considered close enough
	public float nodeRadius = 0.5f;

	/// <summary>
	/// Builds the path from child nodes sorted by pathIndex, spawns the soldier at the first node,
	/// then hands the rest of the setup to the base.
	/// </summary>
	public override void Start()
	{
		// Get the list of nodes from the base object
		SingleSoldierNode[] foundNodes = gameObject.GetComponentsInChildren<SingleSoldierNode>();

		// make sure you found node
		if(foundNodes != null)
		{
			// Sorting by pathIndex makes the walk order independent of the child order in the
			// hierarchy.
			List<SingleSoldierNode> newlist = new List<SingleSoldierNode>(foundNodes);
			NodeSorter nodeSort = new NodeSorter();
			newlist.Sort(nodeSort);

			travelNodes = new TravelNode[newlist.Count];

			for(int i = 0; i < newlist.Count; i++)
			{
				travelNodes[i] = new TravelNode();

				travelNodes[i].travelNode = newlist[i].transform.localPosition;
				travelNodes[i].fireNode = newlist[i].fireNode;
			}
		}

		// Get the soldier, and its position and animation
		if(soldierPrefab != null && Application.isPlaying)
		{
			// Spawn in the soldier
			var soldierObj = Instantiate(soldierPrefab) as GameObject;

			if(soldierObj != null)
			{
				// Set the base object as the parent, and set the position to the start node
				soldierObj.transform.parent = transform;

				// With no nodes the soldier sits at the parent origin and updateMovement never
				// moves it.
				if(travelNodes.Length > 0)
					soldierObj.transform.localPosition = travelNodes[0].travelNode;
				else
					soldierObj.transform.localPosition = new Vector3(0,0,0);

				// Save off the soldier transform
				soldier = soldierObj.transform;

				// Save off the animator
				soldierAnimator = (SoldierAnimationController)soldierObj.GetComponent(typeof(SoldierAnimationController));

				// Get the reticle from the soldier
				SingleSoldierAgent soldierAgent = (SingleSoldierAgent)soldierObj.GetComponent(typeof(SingleSoldierAgent));
				if(soldierAgent != null)
					reticle = soldierAgent.reticle;
			}
		}

		// Add this object as a new sound object
		StrafeSoundManager currentManager = StrafeSoundManager.GetInstance();
		if (currentManager != null)
			currentManager.RegisterNewSoundObject(SoundObject.SOLDIER, transform);

		// Have the actual bullet spawner do the base creation
		base.Start();
	}

	/// <summary>
	/// The base update always runs, even while paused or when the player is out of range.
	/// </summary>
	public override void Update()
	{
		base.Update();

		// Track the game manager
		if(gameMngr == null)
			gameMngr = GameManager.GetInstance();

		// Do nothing if you are paused
		if(gameMngr != null && gameMngr.GetPaused())
			return;

		// Get the player
		if(playerPos == null)
			GetPlayer();
		
		if(playerPos != null)
		{
			// Get the position of the player and zero out its Y pos
			var theDistPos = playerPos.position;
			// Y is zeroed so only the ground-plane distance counts; this is measured from the
			// parent origin, not from the soldier.
			theDistPos.y = 0;

			var dist = Vector3.Distance(transform.position, theDistPos);

			// Make sure the player is in range of the soldier before they start moving and firing
			if(dist < startMovementDistance)
				movementAllowed = true;
			else
				movementAllowed = false;
		}
		else
			movementAllowed = false;

		// Can the movement
		if(movementAllowed)
		{
			// Play the walking animation
			if(soldierAnimator != null)
				soldierAnimator.StartMovement();
		}
		else
		{
			// Stop the walking animation
			if(soldierAnimator != null)
				soldierAnimator.StopMovement();

			// Out of range, the soldier neither moves nor fires this frame.
			return;
		}

		// If we reach this point, the solider can move and fire

		// Update the movement
		updateMovement();
	}

	/// <summary>
	/// Death handling runs on every hit once health is zero, so DeathActions relies on its own
	/// done-flag to act only once.
	/// </summary>
	public override void TakeDamage(int damage) // You take damage and explode
	{
		// Have the base do the damage
		base.TakeDamage(damage);
		
		// Are you dead
		if(health <= 0)
		{
            // You are dead
            DeathActions();
		}
	}

	public override void DeathActions()
	{
        // Has this been done already
        if(deadActionsDone)
			return;

        // Do the base enemey version
        base.DeathActions();

		// Update the animator to play the death animation
		if(soldierAnimator != null)
			soldierAnimator.Die();
    }

	// Checks the soldiers position and plays any walking
	// turning animation, and then does any look at or
	// firing actions
	private void updateMovement()
	{
		// Check if you are alive
		if(health <= 0)
			return;	// Should not be moving

		// Calculate the turn speed
		currentTurnSpeed = turnSpeed * currentSpeed;

		// Calculate the movement speed
		currentMovementSpeed = movementSpeed * currentSpeed;

		// Make sure you have a soldier and are a nodes in the travel nodes
		if(soldier != null && travelNodes.Length > 0)
		{
			// first check the animation, if you are firing now, just fire and do nothing
			if(soldierAnimator != null)
			{
                // While the fire animation plays, the soldier only turns toward the player and
                // does not walk or check nodes.
                bool animFiring = soldierAnimator.GetFiring();

				// Check if the soldier is running and firing
				if(animFiring)
				{
					// Get the player from the soldier
					GetPlayer();

					// Make sure you know where the player is before doing anything
					if(playerPos != null)
					{
						// Get the position of the goal (which is the player)
						var playerPosition = playerPos.position;
						// Y is zeroed so the soldier turns only in the ground plane.
						playerPosition.y = 0;

						// Figure out the angle to turn towards the goal
						UpdateAngleWorldSpace( playerPosition, 1.0f );
					}

					// Save off the last fire animation setting
					fireAnimationLastUpdate = animFiring;
					// Storing the flag lets the next non-firing frame see the fire animation has
					// ended and clear firing.
					return;
				}
				else	// Not on fire animation for the soldier
				{
					// Check to see if the firing animation was setting true the last update
					if(fireAnimationLastUpdate != animFiring)
						firing = false;	// If so just reset the fireing to self set off

					// Save off the last fire animation setting
					fireAnimationLastUpdate = animFiring;
				}
			}

			// First find the travel distance to the current node
			if(Vector3.Distance(soldier.localPosition, travelNodes[currentIndex].travelNode) < nodeRadius)
			{
				// Check to see if the soldier can shoot
				if(travelNodes[currentIndex].fireNode)
					firing = true;

				// Move to the next node
				currentIndex++;

				// Keep the current index with in range
				if(currentIndex >= travelNodes.Length)
					currentIndex = 0;
			}

			// After the move is check check if the firing should stop
			if(firing)
			{
				// Get the player from the soldier
				GetPlayer();

				// Try and rotate towards the player, and after that shoot at them
				var rotationAmount = 0.0f;

				if(playerPos != null)
				{
					// Get the position of the goal (which is the player)
					var playerPosition = playerPos.position; 
					// Turning at speed 4 here, against 1 during the fire animation, lines the
					// soldier up faster before shooting.
					playerPosition.y = 0;
				
					// Figure out the angle to turn towards the goal
					rotationAmount = UpdateAngleWorldSpace( playerPosition, 4.0f );
                }

                // Only Fire at the player if you are close to the player
                if(rotationAmount < 15.0f)
				{
					// Play the firing animation
					soldierAnimator.Fire();

					// Play the animation at a normal speed
					soldierAnimator.SetSpeed(1.0f);
				}
			}
			else
			{
				// We are moving, so turn towards the node
				UpdateAngle( travelNodes[currentIndex].travelNode, currentTurnSpeed );

				// Move the soldier the required amount
				var movement = soldier.forward * currentMovementSpeed;

				// Move the soldier
				soldier.transform.localPosition += movement * Time.deltaTime;

				// Set the animator to play at the soldiers movement speed
				if(soldierAnimator != null && !firing)
					soldierAnimator.SetSpeed(movement.magnitude);
			}
		}
	}

	// Turns the soldier to face, and reports the amount that still needs to be turned towards the target
	public virtual float UpdateAngle(Vector3 targetPoint, float targetTurnSpeed)
    {
		// grab the position of the soldier object
		Vector3 tempPos = soldier.transform.localPosition;
		
		// Get the angle to the target
		var angle = CalculateAngle.CalclulateAngleDeg(tempPos, tempPos + soldier.transform.forward, targetPoint);

		// confirm which side this point lies on
		var side = PointSideTest(targetPoint, tempPos, tempPos + soldier.transform.forward);

		// Make sure this is not based on the players direction
		if(side > 0)
		{
			// Turn angle
			var LookScale = angle * (Time.deltaTime * targetTurnSpeed);
			// NaN guards against a degenerate angle, such as a target exactly on the soldier,
			// which would otherwise spoil the rotation.
			if (float.IsNaN(LookScale)) 
				LookScale = 0;

			// Add the new Y to the current forward
			var tempY = soldier.transform.eulerAngles.y + LookScale;
			var tempTForward = soldier.transform.eulerAngles;
			tempTForward.y = tempY;
			soldier.transform.eulerAngles = tempTForward;
		}
		else 
		{
			// Turn angle
			var LookScale = angle * (Time.deltaTime * targetTurnSpeed);
			if (float.IsNaN(LookScale)) 
				LookScale = 0;

			// Add the new Y to the current forward
			var tempY = soldier.transform.eulerAngles.y - LookScale;
			var tempTForward = soldier.transform.eulerAngles;
			tempTForward.y = tempY;
			soldier.transform.eulerAngles = tempTForward;
		}

		// Returns the whole angle left before this frame's turn; the caller compares it with 15
		// degrees to decide whether to fire.
		return angle;
	}

	// Turns the soldier to face, and reports the amount that still needs to be turned towards the designated heading
	public virtual float UpdateAngleWorldSpace(Vector3 targetPoint, float targetTurnSpeed)
    {
		// grab the position of the soldier object
		Vector3 tempPos = soldier.transform.position;
		
		// Get the angle to the target
		var angle = CalculateAngle.CalclulateAngleDeg(tempPos, tempPos + soldier.transform.forward, targetPoint);

		// confirm which side this point lies on
		var side = PointSideTest(targetPoint, tempPos, tempPos + soldier.transform.forward);

		// Make sure this is not based on the players direction
		if(side > 0)
		{
			// Turn angle
			var LookScale = angle * (Time.deltaTime * targetTurnSpeed);
			if (float.IsNaN(LookScale)) 
				LookScale = 0;

			// Add the new Y to the current forward
			var tempY = soldier.transform.eulerAngles.y + LookScale;
			var tempTForward = soldier.transform.eulerAngles;
			tempTForward.y = tempY;
			soldier.transform.eulerAngles = tempTForward;
		}
		else 
		{
			// Turn angle
			var LookScale = angle * (Time.deltaTime * targetTurnSpeed);
			if (float.IsNaN(LookScale)) 
				LookScale = 0;

			// Add the new Y to the current forward
			var tempY = soldier.transform.eulerAngles.y - LookScale;
			var tempTForward = soldier.transform.eulerAngles;
			tempTForward.y = tempY;
			soldier.transform.eulerAngles = tempTForward;
		}

		return angle;
	}

	/// <summary>
	/// Renames and renumbers the child nodes in path order and links each to the next, the last
	/// back to the first, closing the loop.
	/// </summary>
	public virtual void UpdateEditor()
	{
		// You have to do this after load or before build
		SingleSoldierNode[] foundNodes = gameObject.GetComponentsInChildren<SingleSoldierNode>();
		
		if(foundNodes != null)
		{
			// Add the found node to a list and sort it based on the path
			List<SingleSoldierNode> nodesList = new List<SingleSoldierNode>(foundNodes);
			
			// Paths of one or two nodes are left as they stand and are not renumbered.
			if(nodesList.Count > 2)
			{
				// Sort the list
				NodeSorter nodeSort = new NodeSorter();
				nodesList.Sort(nodeSort);
				
				// Loop through all the nodes, setting their index
				for(int i = 0; i < nodesList.Count - 1; i++)
				{
					nodesList[i].pathIndex = i;
					nodesList[i].gameObject.name = i.ToString();
					
					nodesList[i].nextPoint = nodesList[i+1].transform.position;
				}
				
				// Get the last Node
				nodesList[nodesList.Count -1].nextPoint = nodesList[0].transform.position;
				nodesList[nodesList.Count -1].pathIndex = nodesList.Count - 1;
				nodesList[nodesList.Count -1].gameObject.name = (nodesList.Count - 1).ToString();
			}
		}
    }

	/// <summary>
	/// Looks first at the game manager's player transform, then searches the scene for the player
	/// control, which is slower.
	/// </summary>
	public virtual void GetPlayer()
	{
		if(playerPos == null)
		{
			if(gameMngr != null && gameMngr.playerTrans != null)
				playerPos = gameMngr.playerTrans;
		}

		if(playerPos == null)
		{
			var newPlayer = FindObjectOfType(typeof(StrafePlayerControl)) as StrafePlayerControl;
			if(newPlayer != null)
				playerPos = newPlayer.transform;
		}
	}
	
	// Used to create and get the side that the turn point is on
	private float PointSideTest(Vector3 testPoint, Vector3 p1, Vector3 p2)
    {
		// A is the facing direction and B runs from the target to the facing point, both on the XZ
		// plane; the sign of their cross product gives the target's side.
		Vector2 A = new Vector2(p2.x - p1.x, p2.z - p1.z);
		Vector2 B = new Vector2(p2.x - testPoint.x, p2.z - testPoint.z);
		return CrossProd(A, B);
	}
	
	// Used to do a cross product on two vectors
	private float CrossProd(Vector2 p1, Vector2 p2)
    {
		// Z of the 3D cross product; 0 means the point lies on the facing line, and UpdateAngle
		// then turns the negative way.
		return p1.x * p2.y  - p1.y * p2.x;
	}

    // Gizmos do draw the points or other field of view things
    public virtual void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 0.4f);
	}

	// Sorts list by path index
	[System.Serializable]
	public class NodeSorter : IComparer<SingleSoldierNode>
	{
		public NodeSorter()
		{
			
		}
		
	    /// <summary>
	    /// Ascending by pathIndex; equal indices compare as 0, so their order after sorting is not
	    /// fixed.
	    /// </summary>
	    public virtual int Compare(SingleSoldierNode a, SingleSoldierNode b)
	    {
			if( a.pathIndex > b.pathIndex)
				return 1;
			else if(a.pathIndex == b.pathIndex)
				return 0;
			else	// Must be less than
				return -1;
		}
	}
}
