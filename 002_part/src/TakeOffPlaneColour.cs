/*
 * Shows the take-off plane in the saved colour on Start. It calls GlobalVars.RestrictColorOptions,
 * hides all four plane variants, then activates the one matching saved planeColour: 0 yellow, 1
 * black, 2 green, 3 purple. Unassigned plane references are skipped.
 */
using System;
using UnityEngine;

[Serializable]
public class TakeOffPlaneColour : MonoBehaviour
{
	
	public GameObject yellowPlane;
	public GameObject greenPlane;
	public GameObject purplePlane;
	public GameObject blackPlane;
	
	public virtual void Start ()
	{
		TakeOffPlaneColour is_void = this;
		is_void.SetPlaneColour();
	}
	
	private void SetPlaneColour ()
	{
		// Called before planeColour is read below.
		GlobalVars.RestrictColorOptions();
		
		if (this.yellowPlane != null)
		{
			this.yellowPlane.SetActive(false);
		}
	
		if (this.greenPlane != null)
		{
			this.greenPlane.SetActive(false);
		}
	
		if (this.purplePlane != null)
		{
			this.purplePlane.SetActive(false);
		}
		
		if (this.blackPlane != null)
		{
			this.blackPlane.SetActive(false);
		}
		
		int whichCol = saveLoadSettings.currentSettingsData.planeColour;
		
		if (whichCol == 0)
		{
			if (this.yellowPlane != null)
			{
				this.yellowPlane.SetActive(true);
			}
		}
		else
		{
			if (whichCol == 1)
			{
				if (this.blackPlane != null)
				{
					this.blackPlane.SetActive(true);
				}
			}
			else
			{
				if (whichCol == 2)
				{
					if (this.greenPlane != null)
					{
						this.greenPlane.SetActive(true);
					}
				}
				else
				{
					if (whichCol == 3)
					{
						if (this.purplePlane != null)
						{
							this.purplePlane.SetActive(true);
						}
					}
					else
					{
						// Any other saved value falls back to yellow.
						if (this.yellowPlane != null)
						{
							this.yellowPlane.SetActive(true);
						}
					}
				}
			}
		}
	}
	
	public virtual void Main ()
	{
	}
	
	
}
