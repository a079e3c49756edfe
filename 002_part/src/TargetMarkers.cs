/*
 * Shows a screen marker for each enemy. A short delay after start it spawns one ButtonPrefab
 * marker per Enemy-tagged object and pairs it with that target in TargetDetails. Every frame
 * SetMarkerFor projects each target through the active camera, flags it as on or off screen, and
 * works out an edge-arrow angle for off-screen targets. It then passes a normalized position and
 * rotation to the marker's DogFightGui. Entries whose target is gone or has no health left are
 * removed and their marker destroyed.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class TargetDetail
{
	/// <summary>
	/// Marker instance created from ButtonPrefab; MarkerTargets is the enemy it tracks.
	/// </summary>
	public UnityEngine.Transform MarkersUsed;

	public UnityEngine.Transform MarkerTargets;

	public TargetDetail()
	{
	}
}

[Serializable]
public class TargetMarkers : UnityEngine.MonoBehaviour
{
	public UnityEngine.Camera MainCamera;

	public UnityEngine.Camera SubCamera;

	public bool MainCam;

	public System.Collections.Generic.List<TargetDetail> TargetDetails = new System.Collections.Generic.List<TargetDetail>();

	public bool ShowMarkers = true;

	public UnityEngine.Transform TestTarget;

	public UnityEngine.Camera cam;

	public UnityEngine.Texture2D OnScreenTexture;

	public UnityEngine.Texture2D OffScreenTexture;

	public UnityEngine.Texture2D TargetTexture;

	public bool OnScreen;

	public bool AheadOfTarget = true;

	public UnityEngine.Vector2 TargetLocation;

	public UnityEngine.Vector2 TargetLocationV2;

	public UnityEngine.Transform ButtonPrefab;

	public bool SettupAlready;

	/// <summary>
	/// Seconds before Settup runs; Update sets it to 999 afterwards to mark setup as done.
	/// </summary>
	public float WaitToSettup = 0.1f;

	public TargetMarkers()
	{
	}

	public virtual void Settup()
	{
		UnityEngine.GameObject[] Targs = UnityEngine.GameObject.FindGameObjectsWithTag("Enemy");
		for (int I = 0; I < Targs.Length; I++)
		{
			// Objects with exactly this name get no marker.
			if (Targs[I].name != "Big Gun Dog Fight(Clone)")
			{
				TargetDetail NewTargetMarker = new TargetDetail();
				UnityEngine.Transform markerInstance = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.ButtonPrefab, new UnityEngine.Vector3((float)0, (float)0, (float)0), UnityEngine.Quaternion.identity);
				NewTargetMarker.MarkersUsed = markerInstance.transform;
				NewTargetMarker.MarkerTargets = Targs[I].transform;
				this.TargetDetails.Add(NewTargetMarker);
			}
		}
	}

	public virtual void Update()
	{
		bool val = true;
		TargetMarkers self = this;
		// Uses MainCamera while its GameObject is active and SubCamera otherwise, checked again
		// each frame.
		if (this.MainCamera.gameObject.active == val)
		{
			this.cam = this.MainCamera;
		}
		else
		{
			this.cam = this.SubCamera;
		}
		// This runs before setup in the frame Settup fires, so new markers are first placed on the
		// following frame.
		self.SetMarkerFor();
		if (this.WaitToSettup != 999 && !(this.WaitToSettup <= (float)0))
		{
			this.WaitToSettup -= UnityEngine.Time.deltaTime;
		}
		else if (this.WaitToSettup != 999)
		{
			this.Settup();
			this.WaitToSettup = 999;
		}
	}

	private void RemovePrevious()
	{
		// Destroys every object in the scene tagged Marker.
		UnityEngine.GameObject[] Garbage = UnityEngine.GameObject.FindGameObjectsWithTag("Marker");
		for (int I = 0; I < Garbage.Length; I++)
		{
			UnityEngine.Object.Destroy(Garbage[I]);
		}
	}

	private void SetMarkerFor()
	{
		if (RuntimeServices.EqualityOperator(this.TargetDetails, null))
		{
			return;
		}
		for (int I = 0; I < this.TargetDetails.Count; I++)
		{
			// A destroyed target compares equal to null in Unity, so its marker is destroyed and
			// the entry is dropped.
			if (this.TargetDetails[I].MarkerTargets == null)
			{
				UnityEngine.Object.Destroy(this.TargetDetails[I].MarkersUsed.gameObject);
				this.TargetDetails.RemoveAt(I);
			}
			else
			{
				// The target's root must carry a DestructableObject; its Health decides whether
				// the marker stays.
				DestructableObject TargetDestInfo = this.TargetDetails[I].MarkerTargets.root.gameObject.GetComponent(typeof(DestructableObject)) as DestructableObject;
				if (!(TargetDestInfo.Health <= 0))
				{
					DogFightGui DogFightInfo = this.TargetDetails[I].MarkersUsed.GetComponent(typeof(DogFightGui)) as DogFightGui;
					var rotateBy = (float)0;
					UnityEngine.Vector3 screenPos = this.cam.WorldToScreenPoint(this.TargetDetails[I].MarkerTargets.position);
					// On screen means in front of the camera (z > 0) and strictly inside the
					// screen rectangle.
					if (!(screenPos.z <= (float)0) && !(screenPos.x <= (float)0) && !(screenPos.x >= UnityEngine.Screen.width) && !(screenPos.y <= (float)0) && !(screenPos.y >= UnityEngine.Screen.height))
					{
						this.TargetTexture = this.OnScreenTexture;
						DogFightInfo.OnScreen = true;
					}
					else
					{
						DogFightInfo.OnScreen = false;
						this.TargetTexture = this.OffScreenTexture;
						if (!(screenPos.z >= (float)0))
						{
							// Behind the camera the projection is mirrored, so flipping the vector
							// makes the arrow point to the side the target is really on.
							screenPos = screenPos * (float)-1;
						}
						UnityEngine.Vector3 center = new UnityEngine.Vector3((float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height, (float)0) / (float)2;
						screenPos = screenPos - center;
						// Angle measured from the screen centre. Example: a target straight to the
						// right gives atan2(0, -d) = π, minus π/2 = π/2, so RotationLoc is 90 +
						// 180 = 270 degrees. On-screen targets keep 0, which gives 180.
						rotateBy = UnityEngine.Mathf.Atan2(screenPos.y, -screenPos.x);
						rotateBy = rotateBy - UnityEngine.Mathf.PI / 2;
						screenPos = screenPos + center;
					}
					// Keeps markers inside a margin of 5% of the width and 7.5% of the height; on
					// a 1920-wide screen x stays between 96 and 1824.
					screenPos.x = UnityEngine.Mathf.Clamp(screenPos.x, UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.width - UnityEngine.Screen.width * 0.05f);
					screenPos.y = UnityEngine.Mathf.Clamp(screenPos.y, UnityEngine.Screen.height * 0.075f, UnityEngine.Screen.height - UnityEngine.Screen.height * 0.075f);
					// DogFightGui gets the position as 0–1 fractions of the screen.
					DogFightInfo.Indent.x = screenPos.x / UnityEngine.Screen.width;
					DogFightInfo.Indent.y = screenPos.y / UnityEngine.Screen.height;
					DogFightInfo.RotationLoc = rotateBy * 57.29578f + 180;
					DogFightInfo.PossitionThis();
				}
				else
				{
					UnityEngine.Object.Destroy(this.TargetDetails[I].MarkersUsed.gameObject);
					this.TargetDetails.RemoveAt(I);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
