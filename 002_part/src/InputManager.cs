using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]

/// <summary>
/// Responsible for the inital recived input either from touches, or mouse buttons.
/// It will convert the input to a custom touch format which will be uses as the recived input for the InputRecivers
/// </summary>

public class InputManager : MonoBehaviour
{
	///////////////////
	///VARIABLES
	//////////////////
	
	public Camera inputCamera;
	
	/// <summary>
	/// The layer to raycast against for input, will be set when instance is created
	/// </summary>
	public string layerMask = "Input";
	
	private static List<InputManager> instanceList = new List<InputManager>();

	/// <summary>
	/// The ray cast dist for the touch input ray casts to find the points colliders to affect
	/// </summary>
	public float rayCastDist = 500;
	
	
	/// <summary>
	/// The input reciever list.
	/// all reciver conatined will get updates based off the custom touches.
	/// use AddInputReciver function to add values to this list to ensure duplicates dont exist
	/// </summary>
	public List<InputReciver> inputRecivers = new List<InputReciver> ();
	
	
	/// <summary>
	/// The current touches held in this list
	/// </summary>
	public List<CustomTouch> currentTouches = new List<CustomTouch> ();
	
	private Vector3 lastMouseLocation = new Vector3 (0, 0, 0);
	private Vector3 lastMousePos;
	
	/// <summary>
	/// Raises the enable event.
	/// </summary>
	public virtual void OnEnable()
	{
		this.lastMouseLocation = Input.mousePosition;
	}
	
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	public virtual void OnDestroy ()
	{
		instanceList.Remove (this);
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	public virtual void Start ()
	{
		if (this.inputCamera == null) {
			this.inputCamera = Camera.main;
		}
		this.lastMouseLocation = Input.mousePosition;
	}
	
	/// <summary>
	/// Update this instance.
	/// this function actioned inputs the recivers based off current touches.
	/// at the end of the update the recivers are updated
	/// </summary>
	public virtual void Update ()
	{
		// Desktop and web platforms read mouse buttons as touches; the mobile list reads real
		// touches. Any other platform adds no new input but still runs the update steps below.
		if (Application.platform == RuntimePlatform.OSXPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer
			|| Application.platform == RuntimePlatform.OSXEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXDashboardPlayer
			|| Application.platform == RuntimePlatform.FlashPlayer)
		{
			this.PCInputUpdate ();
		} else if (Application.platform == RuntimePlatform.IPhonePlayer
			         || Application.platform == RuntimePlatform.Android
			         || Application.platform == RuntimePlatform.NaCl
			         || Application.platform == RuntimePlatform.WP8Player)
		{
			this.MobileTouchInputUpdate ();
		}
		
		// Touches are collected first so the raycasts below act on this frame's input, and
		// receivers update last once all hits and misses are known.
		this.CurrentTouchesUpdate ();
		this.MouseHoverUpdate ();
		this.MouseMovedUpdate ();

		//update all the recivers now the input is known
		for (int i = 0; i < this.inputRecivers.Count; i++) {
			if (this.inputRecivers [i] != null)
				this.inputRecivers [i].ReciverUpdate ();
		}
	}
	
	
	#region MOUSE
	
	private void CurrentTouchesUpdate ()
	{
		// Finished touches are removed only after they have been sent once with update false, so
		// the Ended phase still reaches receivers the frame it is set.
		this.RemoveDeadCurrentTouches ();
		//if the touch is to be updated, update the inut reciver affect 
		for (int i = 0; i < this.currentTouches.Count; i++) {
			if (this.currentTouches [i].update) {
				//raycast
				//Raycast returns all hits
				Ray cam = this.inputCamera.ScreenPointToRay (this.currentTouches [i].position);
				// The layer name is turned into a single-bit mask; this limits hits to that one
				// layer.
				List<RaycastHit> hits = new List<RaycastHit> (Physics.RaycastAll (cam, this.rayCastDist,
					1 << LayerMask.NameToLayer (this.layerMask)));
				//sort it to only use first one
				HitComparer hitcomparer = new HitComparer ();
				// Sorted nearest first so the front receiver handles the touch before any behind
				// it.
				hits.Sort (hitcomparer);
				
				//change the inputreciver
				List<int> hitIndexes = new List<int> ();
				bool broken = false;
				for (int j = 0; j < hits.Count; j++) {
					int index = this.GetReciverIndexFromCollider (hits [j].collider);
					if (index != -1) {
						// After a receiver that does not pass input down, later hits are neither
						// sent a hit nor added to hitIndexes, so they get a miss below.
						if (!broken) {
							hitIndexes.Add (index);
							this.inputRecivers [index].UpdateInputHit (this.currentTouches [i]);
							
							if (!this.inputRecivers [index].continueCastingDown) {
								broken = true;
							}
						}
					
					} else {
						Debug.Log ("Can't find reciver for input collider: " + hits [j].collider.name);
					}
				}
				
				//update the touches that haven't been hit
				for (int j = 0; j < this.inputRecivers.Count; j++) {
					// Every receiver not hit gets a miss for this touch, so a receiver can tell
					// when a touch leaves it.
					if (!hitIndexes.Contains (j)) {
						this.inputRecivers [j].UpdateInputMiss (this.currentTouches [i]);
					}
				}
				
				//update touch since we've responded
				this.currentTouches [i].update = false;
			}
		}
	}
	
	
	private void MouseMovedUpdate ()
	{
		if (Application.platform == RuntimePlatform.OSXPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer
			|| Application.platform == RuntimePlatform.OSXEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXDashboardPlayer
			|| Application.platform == RuntimePlatform.FlashPlayer) {
			// The mouse counts as active only after it moves more than 30 pixels from the last
			// noted point, which ignores small jitter.
			if (Vector2.Distance ((Vector2)Input.mousePosition, (Vector2)this.lastMouseLocation) > 30) {
				for (int i = 0; i < this.inputRecivers.Count; i++) {
					if (this.inputRecivers [i] != null) {
						this.inputRecivers [i].UpdateMouseActiveFlag (true);
					}
				}				
				this.lastMouseLocation = Input.mousePosition;
			}
		} else {
			for (int i = 0; i < this.inputRecivers.Count; i++) {
				if (this.inputRecivers [i] != null) {
					this.inputRecivers [i].UpdateMouseActiveFlag (false);
				}
			}
		}
	}
	
	private void MouseHoverUpdate ()
	{
		if (Application.platform == RuntimePlatform.OSXPlayer
			|| Application.platform == RuntimePlatform.OSXWebPlayer
			|| Application.platform == RuntimePlatform.OSXEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.OSXDashboardPlayer
			|| Application.platform == RuntimePlatform.FlashPlayer) {		
			// Raycasting is skipped while the cursor is off screen, and hover states are then left
			// as they were.
			if (Input.mousePosition.x >= 0) {
				if (Input.mousePosition.x <= Screen.width) {
					if (Input.mousePosition.y >= 0) {
						if (Input.mousePosition.y <= Screen.height) {
							//raycast
							//Raycast returns all hits
							Ray cam = this.inputCamera.ScreenPointToRay (Input.mousePosition);
							List<RaycastHit> hits = new List<RaycastHit> (Physics.RaycastAll (cam, this.rayCastDist,
								1 << LayerMask.NameToLayer (this.layerMask)));
							//sort it to only use first one
							HitComparer hitcomparer = new HitComparer ();
							hits.Sort (hitcomparer);
							
							//change the inputreciver
							List<int> hitIndexes = new List<int> ();
							bool broken = false;
							for (int j = 0; j < hits.Count; j++) {
								int index = this.GetReciverIndexFromCollider (hits [j].collider);
								if (index != -1) {
									if (!broken) {
										hitIndexes.Add (index);
										this.inputRecivers [index].UpdateHovering (true);
										
										if (!this.inputRecivers [index].continueCastingDown) {
											broken = true;
										}
									}
									
									//scanned list to only use the first collider hit
								} else {
									Debug.Log (this.gameObject.name + " can't find reciver for input collider: " + hits [j].collider.name);
								}
							}
							
							for (int j = 0; j < this.inputRecivers.Count; j++) {
								if (!hitIndexes.Contains (j)) {
									this.inputRecivers [j].UpdateHovering (false);
								}
							}
						}
					}
				}
			}
		}
	}
	
	//get the index of the reciver
	//return -1 if not found
	private int GetReciverIndexFromCollider (Collider hitCollider)
	{
		for (int i = 0; i < this.inputRecivers.Count; i++) {
			if (this.inputRecivers [i].thisCollider != null && this.inputRecivers [i].thisCollider == hitCollider) {
				return i;
			}
		}
		return -1;
	}
	
	//remove the touches that are dead, to avoid inefficency 
	private void RemoveDeadCurrentTouches ()
	{
		// Indices are gathered from the end backwards, so removing them in that order keeps the
		// remaining indices valid.
		List<int> removeIndexs = new List<int> ();
		//work through backwards for quick remove at end of list
		for (int i = this.currentTouches.Count - 1; i > -1; i--) {
			if (!this.currentTouches [i].update) {
				if (this.currentTouches [i].touchPhase == TouchPhase.Ended
					|| this.currentTouches [i].touchPhase == TouchPhase.Canceled) {
					removeIndexs.Add (i);
				}
			}
		}
		//remove them from back of list up
		for (int i = 0; i < removeIndexs.Count; i++) {
			this.currentTouches.RemoveAt (removeIndexs [i]);
		}
	}
	
	#endregion MOUSE
	
	#region TOUCH_INPUT
	private void MobileTouchInputUpdate ()
	{
		for (int i = 0; i < Input.touchCount; i++) {
			int index = this.GetTouchIndexByID (Input.touches [i]);
			this.UpdateCurrentTouch (index, Input.touches [i]);
		}
	}
	
	
	#endregion TOUCH_INPUT
	
	#region MOUSE
	/// <summary>
	/// Mouse buttons use their button number as touch ID, so button 0 and a touch with finger ID 0
	/// would match the same entry.
	/// </summary>
	private void PCInputUpdate ()
	{
		//0=LMB, 1=RMB, 2=MMB
		this.UpdateMouseButton (0);
		this.UpdateMouseButton (1);
		this.UpdateMouseButton (2);
	}
	
	private void UpdateMouseButton (int btn)
	{
		if (Input.GetMouseButtonDown (btn)) {
			this.currentTouches.Add (this.NewRawPCTouch (btn, TouchPhase.Began, Input.mousePosition));
			this.lastMousePos = Input.mousePosition;
		} else if (Input.GetMouseButtonUp (btn)) {
			int i = this.GetRawPCTouchIndex (btn);
			if (i != -1) {
				this.currentTouches [i].touchPhase = TouchPhase.Ended;
				this.currentTouches [i].update = true;
				this.currentTouches [i].stationaryUpdate = false;
			}
			this.lastMousePos = Input.mousePosition;
		} else if (Input.GetMouseButton (btn) && this.lastMousePos != Input.mousePosition) {
			int i = this.GetRawPCTouchIndex (btn);
			if (i != -1 && this.currentTouches [i].touchPhase != TouchPhase.Ended && this.currentTouches [i].touchPhase != TouchPhase.Canceled) {
				this.currentTouches [i].touchPhase = TouchPhase.Moved;
				this.currentTouches [i].position = Input.mousePosition;
				this.currentTouches [i].deltaTime = Time.deltaTime;
				this.currentTouches [i].deltaTouch = this.currentTouches [i].position - (Vector2)this.lastMousePos;
				this.currentTouches [i].update = true;
				this.currentTouches [i].stationaryUpdate = false;
			}
			this.lastMousePos = Input.mousePosition;
		} else {
			int i = this.GetRawPCTouchIndex (btn);
			if (i != -1 && this.currentTouches [i].touchPhase != TouchPhase.Ended && this.currentTouches [i].touchPhase != TouchPhase.Canceled) {
				this.currentTouches [i].touchPhase = TouchPhase.Stationary;
				this.currentTouches [i].position = Input.mousePosition;
				this.currentTouches [i].deltaTime = 0;
				this.currentTouches [i].deltaTouch = new Vector2 (0, 0);
				// The first stationary frame clears update; while the button stays held, later
				// frames set it again so receivers keep getting updates.
				if (!this.currentTouches [i].stationaryUpdate) {
					//only update first time
					this.currentTouches [i].update = false;		
				} else {
					this.currentTouches [i].update = true;
				}
				this.currentTouches [i].stationaryUpdate = true;
			}
		}
	}
	
	private CustomTouch NewRawPCTouch (int ID, TouchPhase phase, Vector2 position)
	{
		CustomTouch toAdd = new CustomTouch ();
		toAdd.deltaTouch = new Vector2 (0, 0);
		toAdd.deltaTime = 0;
		toAdd.touchID = ID;
		toAdd.touchPhase = phase;
		toAdd.position = position;
		toAdd.tapCount = 0;
		toAdd.update = true;
		toAdd.stationaryUpdate = false;
		return toAdd;
	}
	
	private int GetRawPCTouchIndex (int ID)
	{
		for (int i = 0; i < this.currentTouches.Count; i++) {
			if (this.currentTouches [i].touchID == ID) {
				return i;
			}
		}
		return -1;
	}
	#endregion MOUSE
	
	/// <summary>
	/// Adds the input reciver if it does not exist in list.
	/// should use for adding to inputrecivers list to avoid duplicates
	/// </summary>
	/// <param name='reciver'>
	/// Reciver.
	/// </param>
	public virtual void AddInputReciver (InputReciver reciver)
	{
		if (!this.inputRecivers.Contains (reciver)) {
			this.inputRecivers.Add (reciver);
		}
	}
	
	#region TOUCH_INPUT
	
	///<summary>
	///Updates the current touch list with updated touches
	///this function converts touches into CustomTouches and adds them to current touch list
	///</summary>
	private void UpdateCurrentTouch (int index, Touch updatedTouch)
	{
		// A new finger ID is added with update true so its first phase gets sent to receivers this
		// frame.
		if (index == -1) {
			CustomTouch addTouch = this.ConvertTouchToCustomTouch (updatedTouch);
			addTouch.update = true;
			this.currentTouches.Add (addTouch);
		} else {
			this.currentTouches [index].deltaTouch = updatedTouch.deltaPosition;
			this.currentTouches [index].deltaTime = updatedTouch.deltaTime;
			this.currentTouches [index].touchPhase = updatedTouch.phase;
			this.currentTouches [index].position = updatedTouch.position;
			this.currentTouches [index].tapCount = updatedTouch.tapCount;
			this.currentTouches [index].update = true;
		}
	}
	
	///<summary>
	///Gets the current touchs index from the fingerID of a new touch
	///</summary>
	private int GetTouchIndexByID (Touch currentTouch)
	{
		for (int i = 0; i < this.currentTouches.Count; i++) {
			if (currentTouch.fingerId == this.currentTouches [i].touchID) {
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// Converts the native unity touch to a custom touch so it can be modified.
	/// </summary>
	/// <returns>
	/// The touch custom touch.
	/// </returns>
	/// <param name='newTouch'>
	/// New touch.
	/// </param>
	private CustomTouch ConvertTouchToCustomTouch (Touch newTouch)
	{
		CustomTouch toAdd = new CustomTouch ();
		toAdd.deltaTouch = newTouch.deltaPosition;
		toAdd.deltaTime = newTouch.deltaTime;
		toAdd.touchID = newTouch.fingerId;
		toAdd.touchPhase = newTouch.phase;
		toAdd.position = newTouch.position;
		toAdd.tapCount = newTouch.tapCount;
		// update is left false here; the caller sets it.
		toAdd.update = false;
		
		return toAdd;
	}
	
	#endregion TOUCH_INPUT
	
	/// <summary>
	/// Returns the manager for a layer name: first from the cached list, then from managers in the
	/// scene, and otherwise creates a new GameObject with one. This gives at most one cached
	/// manager per layer.
	/// </summary>
	public static InputManager GetInstance (string layer)
	{
		
		if (instanceList == null) {
			instanceList = new List<InputManager> ();
		}
		//if there are no instance, check the hierachy to see if its just missing from list
		if (instanceList.Count == 0) {
			InputManager[] sceneInstances = UnityEngine.Object.FindObjectsOfType (typeof(InputManager)) as InputManager[];
			if (sceneInstances.Length > 0) {
				foreach (InputManager i in sceneInstances) {
					//check for layer
					if (i.layerMask == layer) {
						instanceList.Add (i);
						return i;
					}
				}
			}
			//else we actually need a instance, create it
			GameObject newMenu = new GameObject ("Input Manager " + layer);
			// A new manager has no camera yet; Start falls back to Camera.main.
			InputManager temp = newMenu.AddComponent (typeof(InputManager)) as InputManager;
			temp.layerMask = layer;
			instanceList.Add (temp);
			return temp;
		} else {
			//for each instance already, find if the correct layer is there and use that
			foreach (InputManager i in instanceList) {
				if (i.layerMask == layer) {
					return i;
				}
			}
			//else if not found, add a new one
			InputManager[] sceneInstances = UnityEngine.Object.FindObjectsOfType (typeof(InputManager)) as InputManager[];
			if (sceneInstances.Length > 0) {
				foreach (InputManager i in sceneInstances) {
					//check for layer
					if (i.layerMask == layer) {
						instanceList.Add (i);
						return i;
					}
				}
			}
			//else we actually need a instance, create it
			GameObject newMenu = new GameObject ("Input Manager " + layer);
			InputManager temp = newMenu.AddComponent (typeof(InputManager)) as InputManager;
			temp.layerMask = layer;
			instanceList.Add (temp);
			return temp;
		}
	}
}
