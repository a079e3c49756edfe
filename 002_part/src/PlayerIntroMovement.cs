/*
 * Moves a target along a Bezier curve through preset points during the game's intro, while rolling
 * a second transform from a start angle down to zero. OnEnable caches the travel point positions
 * and Start places the target at the curve's start. Update advances along the curve only while the
 * GameManager reports the intro state, or every frame if no manager is found.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PlayerIntroMovement : MonoBehaviour
{
	public Transform target;
	public Transform targetAngle;
	
	public Transform[] travelPoints = new Transform[0];
	private List<Vector3> points = new List<Vector3>();
	
	private float currentCurvePos;
	public float curveTravelTime = 2.0F;
	
	public float startAngle = 90.0F;
	
	private bool done = false;
	
	private GameManager gameManager;
	
	public virtual void OnEnable ()
	{
		foreach(Transform tp in this.travelPoints)
		{
			if(tp != null)
			{
				this.points.Add(tp.position);
			}
		}
	}

	// Use this for initialization
	public virtual void Start ()
	{
		PlayerIntroMovement m = this;
		m.GetGameManager();
		
		if(this.target != null)
		{
			CasteljauPoint point = BezierCurve.CasteljauBezier(this.points, 0.0F);
				
			this.target.position = point.point;
		}
	}
	
	public virtual bool GetDone() { return this.done; }
	
	// Update is called once per frame
	public virtual void Update ()
	{
		PlayerIntroMovement m = this;
		m.GetGameManager();
		
		if(this.gameManager != null)
		{
			if(this.gameManager.gameState != GameState.INTRO)
			{
				return;
			}
		}
		
		if(this.target != null && !this.done)
		{
			// inc to next point
			this.currentCurvePos += Time.deltaTime/this.curveTravelTime;
			
			// clamp it between 0 and 1
			if(this.currentCurvePos >= 1)
			{
				this.currentCurvePos = 1;
				this.done = true;
			}
			
			// move object to bezier point
			CasteljauPoint point = BezierCurve.CasteljauBezier(this.points, this.currentCurvePos);
			
			this.target.position = point.point;
			
			// rotate
			var tAngle = this.startAngle * (1 - this.currentCurvePos);
			
			Vector3 newRot = this.targetAngle.localEulerAngles;
			newRot.z = tAngle;
			this.targetAngle.localEulerAngles = newRot;
			
			if(this.done)
			{
				this.target.rotation = Quaternion.identity;
			}
		}
	}
	
	private void GetGameManager()
	{
		if(this.gameManager == null)
		{
			this.gameManager = GameManager.GetInstance();
		}
	}
}
