/*
 * Lets a controller move a selection between menu buttons. Each item holds up, right, down and
 * left links and relays hover and press events to the ButtonActionCaller on the same object. On
 * Start it registers with the scene's ControllerNavigationController. Unless links are preset, it
 * also derives its neighbours from the positions of every ControllerNavigationItem in the scene.
 * TryNavigation returns the linked neighbour, or the item itself when there is none.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(ButtonActionCaller))]
public class ControllerNavigationItem : MonoBehaviour 
{
	public ControllerNavigationController navigationController;
	
	public bool isFirstSelected;
	public bool presetButtonLinks;
	public bool willChangeMenuLayout; 
	public bool isBackButton;
	
	/// <summary>
	/// World-unit gap along one axis that another item must reach to count as lying in that
	/// direction; nearer items are ignored for that direction.
	/// </summary>
	public float buttonSpaceBuffer;
	
	public ControllerNavigationItem nextUp;
	public ControllerNavigationItem nextRight;
	public ControllerNavigationItem nextDown;
	public ControllerNavigationItem nextLeft;

	private ButtonActionCaller buttonCaller;
	public bool allowLongPress;
	
	public string uniqueName = string.Empty;
	
	public ControllerNavigationItem ()
	{
		this.buttonSpaceBuffer = 1.5f;
	}
	
	public virtual void Start ()
	{
		this.FindNavigationController ();
		this.buttonCaller = this.GetComponent<ButtonActionCaller> ();
		this.FindLocalNavigationNodes ();
	}
	
	public virtual void Update ()
	{
		// Retried each frame so an item still registers with the controller if the controller only
		// appears later.
		this.FindNavigationController ();
		if (this.buttonCaller == null) {
			this.buttonCaller = this.GetComponent<ButtonActionCaller> ();
		}
	}
	
	/// <summary>
	/// Never returns null here: a missing link keeps the selection on this item.
	/// </summary>
	public virtual ControllerNavigationItem TryNavigation (NavigationDirection direction)
	{
		switch (direction) {
		case NavigationDirection.UP:
			if (this.nextUp != null) {
				return this.nextUp;
			}
			break;
		
		case NavigationDirection.RIGHT:
			if (this.nextRight != null) {
				return this.nextRight;
			}
			break;
		
		case NavigationDirection.DOWN:
			if (this.nextDown != null) {
				return this.nextDown;
			}
			break;
		
		case NavigationDirection.LEFT:
			if (this.nextLeft != null) {
				return this.nextLeft;
			}
			break;
		}
		
		return this;
	}
	
	public virtual void DoLongPressNavigation (NavigationDirection direction)
	{
	}
	
	public virtual void FindLocalNavigationNodes ()
	{
		ControllerNavigationItem item = this;
		if (this.presetButtonLinks) {
			return;
		}
		
		List<ControllerNavigationItem> allItems = new List<ControllerNavigationItem> (GameObject.FindObjectsOfType<ControllerNavigationItem> ());
		List<ControllerNavigationItem> upItems = new List<ControllerNavigationItem> ();
		List<ControllerNavigationItem> downItems = new List<ControllerNavigationItem> ();
		for (int i = 0; i < allItems.Count; i++) {
			// With buffer 1.5 and this item at y=0, an item at y=1 goes in neither list, while one
			// at y=1.5 counts as up.
			if (allItems [i] != null && allItems [i].gameObject.activeSelf && allItems [i] != this) {
				if (allItems [i].transform.position.y >= this.transform.position.y + this.buttonSpaceBuffer) {
					upItems.Add (allItems [i]);
				} else if (allItems [i].transform.position.y <= this.transform.position.y - this.buttonSpaceBuffer) {
					downItems.Add (allItems [i]);
				}
			}
		}

		// Candidates are filtered on one axis but ranked by full 3D distance, so one diagonal item
		// can end up as both the up and the right link.
		this.nextUp = item.FindClosest (upItems);
		this.nextDown = item.FindClosest (downItems);
		this.nextRight = item.FindClosest (item.FindAllInHorizDirection (true, allItems));
		this.nextLeft = item.FindClosest (item.FindAllInHorizDirection (false, allItems));
	}
	
	private List<ControllerNavigationItem> FindAllInHorizDirection (bool findToRight, List<ControllerNavigationItem> items)
	{
		List<ControllerNavigationItem> toReturn = new List<ControllerNavigationItem> ();
		
		for (int i = 0; i < items.Count; i++) {
			if (items [i] != null && items [i].gameObject.activeSelf && items [i] != this) {
				
				if (findToRight) {
					// This test is strict, unlike the inclusive up/down tests: with buffer 1.5, an
					// item exactly 1.5 to the right is excluded.
					if (items [i].transform.position.x > this.transform.position.x + this.buttonSpaceBuffer) {
						toReturn.Add (items [i]);
					}
				} else {
					if (items [i].transform.position.x < this.transform.position.x - this.buttonSpaceBuffer) {
						toReturn.Add (items [i]);
					}
				}
			}
		}
		return toReturn;
	}
	
	/// <summary>
	/// Ties go to the first item found. An empty or all-null list gives null, which leaves that
	/// direction unlinked.
	/// </summary>
	private ControllerNavigationItem FindClosest (List<ControllerNavigationItem> items)
	{
		int index = -1;
		float currentDiff = -1;
		Vector3 pos = this.transform.position;
		for (int i = 0; i < items.Count; i++) {
			if (items [i] != null && items [i] != this) {
				if (index == -1) {
					index = i;
					currentDiff = Vector3.Distance (pos, items [i].transform.position);
				} else {
					float newDiff = Vector3.Distance (pos, items [i].transform.position);
					if (newDiff < currentDiff) {
						currentDiff = newDiff;
						index = i;
					}
				}
			}
		}
		if (index != -1) {
			return items [index];
		}
		return null;
	}
	
	public virtual void SetSelected ()
	{
		if (this.buttonCaller != null) {
			this.buttonCaller.ControllerHoverDown ();
		}
	}
	
	public virtual void SetDeselected ()
	{
		if (this.buttonCaller != null) {
			this.buttonCaller.ControllerHoverUp ();
		}
	}
	
	public virtual void PressButton ()
	{
		if (this.buttonCaller != null) {
			this.buttonCaller.ControllerButtonPress ();
		}
	}
	
	private void FindNavigationController ()
	{
		// Registration happens only when this lookup fills the field, so a controller assigned in
		// the inspector never gets AddNewNavigationItem from here.
		if (this.navigationController == null) {
			this.navigationController = GameObject.FindObjectOfType<ControllerNavigationController> ();
			if (this.navigationController == null) {
				Debug.Log ("No ControllerNavigationController in scene");
			} else {
				this.navigationController.AddNewNavigationItem (this);
			}
		}
	}
}
