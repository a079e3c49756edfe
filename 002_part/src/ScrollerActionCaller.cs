/*
 * Scrolls a target transform by drag with a touch, then lets it coast. CallerUpdate follows one
 * touch that began on the collider, moves the target by the touch's world-space delta and records
 * recent moves. On release, those moves become a fling velocity that Update slowly reduces. Each
 * step on an axis is undone if the content's edge markers would cross inside the scroll area's
 * markers. After idle time, an optional auto-scroll moves the target upward and fires completion
 * actions once at the edge, which then stops CallerUpdate. CalculateVisualBounds places the
 * content markers, which the edge checks and percent maths rely on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ScrollerActionCaller : BaseCaller
{
	
	public bool 				moveInY 					= true;
	public bool 				moveInX 					= false;
	
	public Camera				scrollCamera				= null;
	
	public List<BaseAction>		onScrollMoved				= new List<BaseAction>();
	
	public Transform			target						= null;
	
	/// <summary>
	/// Seconds of move samples kept for working out the fling velocity on release.
	/// </summary>
	public float 				recordMoveHistortyTime 		= 0.1f;
	/// <summary>
	/// Largest velocity cut per frame. The full amount applies at speed 50000, and less at lower
	/// speeds, scaled linearly.
	/// </summary>
	public float 				maxVelocityReduce			= 3000;
	
	public bool 				autoScrollY 				= false;
	public float 				autoScrollAfterSeconds		= 1;
	public Vector2 				autoScrollSpeed 			= new Vector2(60, 60);
	
	public List<BaseAction> 	onScrollCompleated       	= new List<BaseAction>();        
	
	
	public Transform 			contentTopRight				= null;
	public Transform 			contentBottomLeft			= null;
	
	public Transform			ScrollAreaTopRight			= null;
	public Transform			ScrollAreaBottomLeft		= null;
	
	//--------------------------------------------------------------
	float currentScrollPoint 					= 0;
	/// <summary>
	/// -1 means no touch is being followed. Update applies inertia and auto-scroll only then.
	/// </summary>
	int currentTouchID							= -1;
	Vector2 startPoint 							= new Vector2();
	Vector2 lastPoint 							= new Vector2();
	
	List<MoveItem> moveHistory					= new List<MoveItem>(); 
	
	Vector2 currentScrollVelocity				= new Vector2();
	
	/// <summary>
	/// Seconds since the last frame with any touch; auto-scroll waits for it to reach
	/// autoScrollAfterSeconds.
	/// </summary>
	float currentInactiiveTime					= 0;
	
	/// <summary>
	/// Set once completion actions fire. After that, CallerUpdate returns at once and Update skips
	/// auto-scroll until OnEnable or Start clears it.
	/// </summary>
	bool scrollFinishedCalled					= false;
	
	/// <summary>
	/// Each axis is 0..1, and 1 when the content's bottom-left marker is level with the scroll
	/// area's bottom-left marker.
	/// </summary>
	public Vector2 currentScrollPercent			= new Vector2();
	
	Vector2 contentSize							= new Vector2(1, 1);
	
	[Serializable]
	private class MoveItem 
	{
		public float timeMade 		= 0;
		public Vector2 deltaMove 	= new Vector2();
		public float deltaTime 		= 0;
	}
	
	//--------------------------------------------------------------
	public bool resetScrollToTopOnEnable;
	/// <summary>
	/// Bounds and percent are worked out before positioning, because SetScrollPositionFromPercent
	/// needs the markers and contentSize.
	/// </summary>
	public override void OnEnable ()
	{
		base.OnEnable();
		
		currentInactiiveTime = 0;
		scrollFinishedCalled = false;
		
		if(resetScrollToTopOnEnable)
		{
			CalculateVisualBounds();
			CalculateScrollPercent();
			SetScrollPositionFromPercent(1, true);
		}
		
	}
	
	//--------------------------------------------------------------
	public virtual void Start ()
	{
		currentInactiiveTime = 0;
		scrollFinishedCalled = false;
		
		CalculateVisualBounds();
		CalculateScrollPercent();
		
		if(resetScrollToTopOnEnable)
			SetScrollPositionFromPercent(1, true);
	}
	
	//--------------------------------------------------------------
	public override void CallerUpdate()
	{
		if(scrollFinishedCalled)
			return;
			
		if(target == null && scrollCamera != null)
			return;
		
		// Any touch at all counts as activity, even one not being followed.
		if(inputReciver.currentTouches.Count > 0)
		{
			currentInactiiveTime = 0;
			
			//new touch
			if(currentTouchID == -1)
			{
				// Only the first touch that began on the collider is taken; the currentTouchID
				// test stops later ones from replacing it.
				for(int i = 0;i < inputReciver.currentTouches.Count; i++)
					if(inputReciver.currentTouches[i].touchStartOnCollider && currentTouchID == -1)
					{
						currentTouchID = inputReciver.currentTouches[i].touchID;
						
						if(inputReciver.currentTouches[i].touchPhase != TouchPhase.Stationary)
							lastPoint = startPoint = (Vector2)scrollCamera.ScreenToWorldPoint(inputReciver.currentTouches[i].position);
					}
			}
			//existing touch
			else
			{
				bool touchFound = false;
				
				for(int i = 0;i < inputReciver.currentTouches.Count; i++)
					if(inputReciver.currentTouches[i].touchID == currentTouchID)
					{
						touchFound = true;
						
						if(inputReciver.currentTouches[i].touchPhase != TouchPhase.Stationary)
						{
																					
							// The delta is measured in world units through scrollCamera, so the
							// content follows the finger's world position.
							Vector3 movePoint = scrollCamera.ScreenToWorldPoint(inputReciver.currentTouches[i].position);
							
														
							// Each sample keeps its own frame time, so GetVelocityFromHistory can
							// turn it into a speed.
							MoveItem newPoint = new MoveItem();
							newPoint.timeMade = Time.time;
							newPoint.deltaTime = Time.deltaTime;
							newPoint.deltaMove = movePoint - (Vector3)lastPoint;
							moveHistory.Add(newPoint);
							
							if(moveInY)
							{
								// The step is applied and then undone whole if the content top
								// drops below the area top or the content bottom rises above the
								// area bottom. Content can therefore stop short of an edge instead
								// of meeting it exactly.
								target.position = new Vector3(target.position.x, target.position.y + (movePoint - (Vector3)lastPoint).y, target.position.z);
								
								if(ScrollAreaTopRight != null && ScrollAreaBottomLeft != null && ScrollAreaTopRight != null && contentBottomLeft != null)
									if(contentTopRight.position.y < ScrollAreaTopRight.position.y || contentBottomLeft.position.y > ScrollAreaBottomLeft.position.y)
										target.position = new Vector3(target.position.x, target.position.y - (movePoint - (Vector3)lastPoint).y, target.position.z);
									
							}
							
							if(moveInX)
							{
								target.position = new Vector3(target.position.x + (movePoint - (Vector3)lastPoint).x, target.position.y, target.position.z);
								
								if(ScrollAreaTopRight != null && ScrollAreaBottomLeft != null && ScrollAreaTopRight != null && contentBottomLeft != null)
									if(contentTopRight.position.x < ScrollAreaTopRight.position.x || contentBottomLeft.position.x > ScrollAreaBottomLeft.position.x)
										target.position = new Vector3(target.position.x - (movePoint - (Vector3)lastPoint).x, target.position.y, target.position.z);
							}
							
							lastPoint = movePoint;
							
							PergeMoveHistoryOfOldPoints(recordMoveHistortyTime);
						}
					}
				// The followed touch has ended, but other touches remain, so no fling velocity is
				// taken here.
				if(!touchFound)
				{
					currentTouchID = -1;				
				}
			}
					
		}
		else
		{
			// Release with a followed touch turns its recent samples into the fling velocity.
			if(currentTouchID != -1)
				currentScrollVelocity = GetVelocityFromHistory();
				
			currentTouchID = -1;
			
		}
		
		CalculateScrollPercent();		
		
		// Runs on every CallerUpdate that gets past the early returns, even when nothing moved.
		CallValueChangedActions();
	}
	
	//--------------------------------------------------------------
	public virtual void Update()
	{
		if(currentTouchID != -1)
			return;
		
		if(autoScrollY && !scrollFinishedCalled)
		{
			if(currentInactiiveTime < autoScrollAfterSeconds)
			{
				// Idle time builds up only while auto-scroll is waiting.
				currentInactiiveTime += Time.deltaTime;
			}
			else
			{
				// Moves up at autoScrollSpeed.y units per second. A step that would cross an edge
				// is undone and ends the scroll through CallScrollerEndedActions.
				target.position = new Vector3(target.position.x, target.position.y + (autoScrollSpeed.y * Time.deltaTime), target.position.z);
				
				if(ScrollAreaTopRight != null && ScrollAreaBottomLeft != null && ScrollAreaTopRight != null && contentBottomLeft != null)
					if(contentTopRight.position.y < ScrollAreaTopRight.position.y || contentBottomLeft.position.y > ScrollAreaBottomLeft.position.y)
					{
						target.position = new Vector3(target.position.x, target.position.y - (autoScrollSpeed.y * Time.deltaTime), target.position.z);
						CallScrollerEndedActions();
					}
				// Inertia is skipped on auto-scroll frames.
				return;
			}
		}
		
		if(contentBottomLeft == null || contentTopRight == null)
			CalculateVisualBounds();
		
		UpdateScrollMovement();
	}
	
	//--------------------------------------------------------------
	private void UpdateScrollMovement()
	{
		// The cut is maxVelocityReduce × speed / 50000, so below that speed it is 6% per frame
		// with the default 3000. Example: 10000 drops to 9400. The decay is per frame rather than
		// per second, and never quite reaches zero.
		currentScrollVelocity -= (currentScrollVelocity.normalized * maxVelocityReduce) * Mathf.InverseLerp(0, 50000, currentScrollVelocity.magnitude);
		
		if(moveInY)
		{
			target.position = new Vector3(target.position.x, target.position.y + (currentScrollVelocity.y * Time.deltaTime), target.position.z);
			
			if(ScrollAreaTopRight != null && ScrollAreaBottomLeft != null && ScrollAreaTopRight != null && contentBottomLeft != null)
				if(contentTopRight.position.y < ScrollAreaTopRight.position.y || contentBottomLeft.position.y > ScrollAreaBottomLeft.position.y)
					target.position = new Vector3(target.position.x, target.position.y - (currentScrollVelocity.y * Time.deltaTime), target.position.z);
		}
			
		if(moveInX)
		{
			target.position = new Vector3(target.position.x + (currentScrollVelocity.x * Time.deltaTime), target.position.y, target.position.z);
			
			if(ScrollAreaTopRight != null && ScrollAreaBottomLeft != null && ScrollAreaTopRight != null && contentBottomLeft != null)
				if(contentTopRight.position.x < ScrollAreaTopRight.position.x || contentBottomLeft.position.x > ScrollAreaBottomLeft.position.x)
					target.position = new Vector3(target.position.x - (currentScrollVelocity.x * Time.deltaTime), target.position.y, target.position.z);
		}
		
		CalculateScrollPercent();		
		CallValueChangedActions();
	}
	
	//--------------------------------------------------------------
	private Vector2 GetVelocityFromHistory()
	{
		// Samples older than recordMoveHistortyTime are removed first, so only the last moments of
		// the drag count.
		PergeMoveHistoryOfOldPoints(recordMoveHistortyTime);
		
		Vector2 currentVelocity = new Vector2();
		
		// Averages each sample's delta divided by its frame time. Example: moves of 2 and 4 units
		// over 0.02 s each give 100 and 200, which average to 150 units per second.
		for(int i = 0; i < moveHistory.Count; i++)
			currentVelocity += (moveHistory[i].deltaMove * (1f / moveHistory[i].deltaTime));
		
		if(moveHistory.Count > 0)
			currentVelocity /= moveHistory.Count;
		
		
		// Clearing stops one drag's samples from adding to the next drag's fling.
		moveHistory.Clear();
		
		return currentVelocity;	
	}
	
	//--------------------------------------------------------------
	private void PergeMoveHistoryOfOldPoints(float maxAge)
	{				
		float checkTime = Time.time - maxAge;
		
		int removeToIndex = -1;
		
		// Samples are stored in time order, so everything up to the last too-old one is removed.
		// Example: at time 1.2 with max age 0.1, samples at 1.0, 1.05 and 1.12 leave only 1.12.
		for(int i = 0; i < moveHistory.Count; i++)
			if(moveHistory[i].timeMade < checkTime)
				removeToIndex = i;
		
		
		if(removeToIndex > -1)
			moveHistory.RemoveRange(0, removeToIndex + 1);
		
	}
	
	//--------------------------------------------------------------
	private void CallValueChangedActions()
	{
		for(int i = 0; i < onScrollMoved.Count; i++)    
			if (onScrollMoved[i] != null)   
				onScrollMoved[i].OnAction();
	}
	
	//--------------------------------------------------------------
	public virtual void CalculateVisualBounds()
	{
		if(target == null || scrollCamera == null)
			return;
		
		Bounds visualBounds = new Bounds();
		
		Renderer[] renderers = target.gameObject.GetComponentsInChildren<Renderer>();
		
		// Starts from the first renderer's bounds rather than the default Bounds, which would
		// wrongly include the world origin. With no renderers, the bounds stay zero-sized at the
		// origin.
		for(int i = 0; i < renderers.Length; i++)
			if(i == 0)
				visualBounds = renderers[i].bounds;
			else
				visualBounds.Encapsulate(renderers[i].bounds);
		
		//contentTopRight
		if(contentTopRight == null)
		{
			// Markers are made children of target, so they move with it; this is what lets the
			// edge checks follow the scroll.
			contentTopRight = (new GameObject()).transform;
			contentTopRight.gameObject.name = "Content Top Right";
			contentTopRight.parent = target;
		}
		contentTopRight.position = new Vector3(visualBounds.center.x + visualBounds.extents.x,
											   contentTopRight.position.y, 
											   contentTopRight.position.z);
		
		contentTopRight.position = new Vector3(contentTopRight.position.x,
											   visualBounds.center.y + visualBounds.extents.y,
											   contentTopRight.position.z);
		
		contentTopRight.position = new Vector3(contentTopRight.position.x, 
											   contentTopRight.position.y, 
											   visualBounds.center.z);
		
		//contentBottomLeft
		if(contentBottomLeft == null)
		{
			contentBottomLeft = (new GameObject()).transform;
			contentBottomLeft.gameObject.name = "Content Bottom Left";
			contentBottomLeft.parent = target;
		}
		contentBottomLeft.position = new Vector3(visualBounds.center.x - visualBounds.extents.x, 
												 contentBottomLeft.position.y, 
												 contentBottomLeft.position.z);
		
		contentBottomLeft.position = new Vector3(contentBottomLeft.position.x, 
												 visualBounds.center.y - visualBounds.extents.y, 
												 contentBottomLeft.position.z);
		
		contentBottomLeft.position = new Vector3(contentBottomLeft.position.x, 
												 contentBottomLeft.position.y, 
												 visualBounds.center.z);
		
		// Used by the percent maths and by SetScrollPositionFromPercent as the full content
		// extent.
		contentSize.x = visualBounds.size.x;
		contentSize.y = visualBounds.size.y;
	}
	
	//--------------------------------------------------------------
	private void CallScrollerEndedActions()
	{
		for(int i = 0; i < onScrollCompleated.Count; i++)    
			if (onScrollCompleated[i] != null)   
				onScrollCompleated[i].OnAction();
		
		scrollFinishedCalled = true;
	}
	
	//--------------------------------------------------------------
	private object CalculateScrollPercent()
	{
		if(ScrollAreaTopRight == null || ScrollAreaBottomLeft == null || contentTopRight == null || contentBottomLeft == null)
			return null;
		
		float topBottomVisibleSize; 
		float topBottomHiddenSize;
		float distencePart;
		
		//visible size area
		if(moveInY)
		{
			// Hidden size is content height minus area height. Example: an area 10 high and
			// content 30 high give 20 hidden, so each world unit is 0.05.
			topBottomVisibleSize 	= ScrollAreaTopRight.position.y - ScrollAreaBottomLeft.position.y;
			
			//hidden/unvisible area
			topBottomHiddenSize 	= contentSize.y - topBottomVisibleSize;
		
			distencePart		 	= 1 / topBottomHiddenSize;
			
			// In the example, a content bottom 5 below the area bottom gives 1 − 0.25 = 0.75, and
			// 20 below gives 0; the result is then clamped.
			currentScrollPercent.y = 1 - (distencePart * (ScrollAreaBottomLeft.position.y - contentBottomLeft.position.y));
			
			currentScrollPercent.y = Mathf.Clamp(currentScrollPercent.y, 0, 1);
		}
		
		if(moveInX)
		{
			float leftRightVisibleSize; 
			float leftRightHiddenSize;
			
			leftRightVisibleSize 	= ScrollAreaTopRight.position.x - ScrollAreaBottomLeft.position.x;
		
			leftRightHiddenSize 	= contentSize.x - leftRightVisibleSize;
		
			distencePart		 	= 1 / leftRightHiddenSize;
			
			currentScrollPercent.x = 1 - (distencePart * (ScrollAreaBottomLeft.position.x - contentBottomLeft.position.x));
			
			currentScrollPercent.x = Mathf.Clamp(currentScrollPercent.x, 0, 1);
		}
		
		
		return null;
	}
	
	//--------------------------------------------------------------
	public virtual object SetScrollPositionFromPercent(float percent, bool setY)
	{
		if(ScrollAreaTopRight == null || ScrollAreaBottomLeft == null || contentTopRight == null || contentBottomLeft == null || target == null)
			return null;
		
		// The fraction is clamped, then flipped, so an input of 1 lerps with 0 and an input of 0
		// lerps with 1.
		percent = 1 - Mathf.Clamp(percent, 0, 1);
		
		// Zeroing velocity stops any fling from moving the content away from the new position.
		currentScrollVelocity = Vector2.zero;
		
		// Content larger than the area on an axis gives a positive hidden amount; otherwise it is
		// set to 0, so the target just lines the tops up.
		Vector2 hiddenBounds = contentSize - (Vector2)(this.ScrollAreaTopRight.position - this.ScrollAreaBottomLeft.position);
		
		if(!(hiddenBounds.x > 0))
			hiddenBounds.x = 0;
		
		if(!(hiddenBounds.y > 0))
			hiddenBounds.y = 0;
		
		// The target position that would put the content's top-right marker exactly on the scroll
		// area's top-right marker.
		Vector2 questPoint = (Vector2)(target.position - (this.contentTopRight.position - this.ScrollAreaTopRight.position));
		
		if(setY)
		{
			float questYPoint;
			// Example: an input of 0.25 becomes 0.75, and with 20 hidden the target moves 15 above
			// that aligned position. Only the axis chosen by setY changes.
			questYPoint = Mathf.Lerp(questPoint.y, questPoint.y + hiddenBounds.y, percent);
			
			target.position = new Vector3(target.position.x, questYPoint, target.position.z);
		}
		else
		{
			float questXPoint;
			questXPoint = Mathf.Lerp(questPoint.x, questPoint.x + hiddenBounds.x, percent);
			
			target.position = new Vector3(questXPoint, target.position.y, target.position.z);
		}
		
		return null;
	}
}
