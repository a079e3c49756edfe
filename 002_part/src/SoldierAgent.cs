/*
 * Steers one soldier along a waypoint route that SoldierGroupManager fills. When the route is
 * empty, the agent asks the manager for a path. Each frame it walks forward and turns gradually
 * toward the first node, dropping nodes as it reaches them. Forward raycasts and physics contacts
 * turn it away from obstacles, and the colliding flag set by triggers suspends steering while
 * forward motion goes on. The agent destroys itself if its manager is missing, its enemy is dead
 * or the next node is gone.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
[System.Serializable]
public class SoldierAgent : MonoBehaviour {

	public BaseEnemy enemyManager;
	private bool StopMovement;
	public List<SoldierNode> route = new List<SoldierNode>();
	public SoldierGroupManager mnger;
	public float turnSpeed = 1;
	
	public Transform collideRaycastRight;
	public Transform collideRaycastLeft;
	public float rayDist = 5;
	public bool colliding = false;
	
	public virtual void Start () {
	}
	
	public virtual void Update () {
		UpdateMovement();
	}
	
	public virtual void UpdateMovement () {
		// Destroy is deferred to the end of the frame, so without a return the rest of this update
		// still runs.
		if(enemyManager != null && enemyManager.IsDead())
			Destroy(this.gameObject);
		
		if(mnger == null) {
			Destroy(this.gameObject);
			return;
		}
		if(StopMovement) return;
		
		// A null or empty route requests a path from the manager, and movement resumes on a later
		// frame once route holds nodes.
		if(route == null) {
			mnger.GetPath(this);
			return;
		} else if(route.Count == 0) {
			mnger.GetPath(this);
			return;
		} 
			
		// A null first entry means that node object was destroyed, so the route cannot be
		// followed.
		if(route[0] == null) {
			
			Destroy(this.gameObject);
			return;
		}
		 	
		// Forward motion runs every frame at one unit per second, before any avoidance check, so
		// the agent keeps advancing while colliding or turning away.
		this.transform.position = this.transform.position + this.transform.forward * Time.deltaTime;
		if(colliding) return;
		
		if(route != null) {
			
			if(CheckColliding()) {
				return;
			}
			
			// A waypoint counts as reached within 0.2 units on the ground plane, widened to the
			// turning radius so a slowly turning agent cannot circle a node it never hits.
			Vector3 toNode = route[0].transform.position - this.transform.position;
			toNode.y = 0;
			// Example: turnSpeed 1 gives a reach of 1 unit and turnSpeed 10 gives 0.2. A zero or
			// negative turnSpeed falls back to 0.2.
			float reach = turnSpeed > 0 ? Mathf.Max(0.2f, 1f / turnSpeed) : 0.2f;
			if(toNode.magnitude < reach) {
				route.RemoveAt(0);
			}
			
			if(route.Count > 0) {
				// LookAt gives the full facing toward the node, then the Lerp applies only
				// deltaTime * turnSpeed of it. For example, 0.02 s at turnSpeed 1 turns 2% of the
				// way this frame.
				Quaternion oldR = this.transform.rotation;
				this.transform.LookAt(route[0].transform.position);
				Quaternion newR = this.transform.rotation;
				this.transform.rotation = Quaternion.Lerp(oldR, newR, Time.deltaTime * turnSpeed);
			}
		}
	}
	
	/// <summary>
	/// The right ray is tested first and returns on a hit, so the left ray only steers when the
	/// right is clear. Missing ray transforms turn avoidance off.
	/// </summary>
	public virtual bool CheckColliding () {
		if(collideRaycastRight == null || collideRaycastLeft == null) {
			return false;
		}

		RaycastHit hit = new RaycastHit();
		
		if (Physics.Raycast(collideRaycastRight.transform.position, collideRaycastRight.forward, out hit, rayDist)) {
			Debug.DrawRay (collideRaycastRight.transform.position, collideRaycastRight.forward, Color.yellow);
			
			// The actual turn is only a fraction of 10 * deltaTime degrees, because the Lerp
			// scales the Rotate result by deltaTime * turnSpeed.
			Quaternion oldR = this.transform.rotation;
			this.transform.Rotate(this.transform.up, -(10 * Time.deltaTime));
			Quaternion newR = this.transform.rotation;
			this.transform.rotation = Quaternion.Lerp(oldR, newR, Time.deltaTime * turnSpeed);
						
			return true;
		} else {
			Debug.DrawRay (collideRaycastRight.transform.position, collideRaycastRight.forward, Color.white);
		}
		
		RaycastHit hit2 = new RaycastHit();
		
		if (Physics.Raycast(collideRaycastLeft.transform.position, collideRaycastLeft.forward, out hit2, rayDist)) {
			Debug.DrawRay (collideRaycastLeft.transform.position, collideRaycastLeft.forward, Color.yellow);
			
			Quaternion oldR = this.transform.rotation;
			this.transform.Rotate(this.transform.up, 10 * Time.deltaTime);
			Quaternion newR = this.transform.rotation;
			this.transform.rotation = Quaternion.Lerp(oldR, newR, Time.deltaTime * turnSpeed);
			
			return true;
		} else {
			Debug.DrawRay (collideRaycastLeft.transform.position, collideRaycastLeft.forward, Color.white);
		}
		
		return false;
	}
	
	/// <summary>
	/// Any collider not tagged Ground or Soldier sets colliding, which makes UpdateMovement skip
	/// steering until OnTriggerExit clears it.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other) {
		if(other.transform.tag != "Ground" && other.transform.tag != "Soldier") {
			colliding = true;
		}
	}
	
	public virtual void OnCollisionStay (Collision collisionInfo) {
		if(collisionInfo.transform.tag == "Ground")
			return;
		if(collisionInfo.transform.tag == "Soldier")
			return;
		colliding = true;
		
		// The turn direction comes from the world-space x of the first contact point.
		if(collisionInfo.contacts[0].point.x < 0) {
			Quaternion oldR = this.transform.rotation;
			this.transform.Rotate(this.transform.up, 10 * Time.deltaTime);
			Quaternion newR = this.transform.rotation;
			this.transform.rotation = Quaternion.Lerp(oldR, newR, Time.deltaTime * turnSpeed);
		} else {
			Quaternion oldR = this.transform.rotation;
			this.transform.Rotate(this.transform.up, -(10 * Time.deltaTime));
			Quaternion newR = this.transform.rotation;
			this.transform.rotation = Quaternion.Lerp(oldR, newR, Time.deltaTime * turnSpeed);
		}
	}
	
	public virtual void OnTriggerExit (Collider other) {
		if(other.transform.tag != "Ground" && other.transform.tag != "Soldier") {
			colliding = false;
		}
	}
	public virtual void OnDrawGizmos () {
		if(route == null || transform == null)
			return;
		
		// Draws the remaining route as a red line from the agent through each node in order.
		Vector3 oldPoint = this.transform.position;
		for(int i = 0;i < route.Count;i++) {
			Gizmos.color = Color.red;
			Gizmos.DrawLine(oldPoint, route[i].transform.position);
			oldPoint = route[i].transform.position;
		}
	}
}
