/*
 * Tests whether a world point falls inside a camera's viewport, widened on every side by a margin
 * given in viewport units. One method returns only the verdict, and the other also returns the
 * viewport coordinates it tested.
 */
using System;
using UnityEngine;

[Serializable]
public class DetailedOnScreenData
{
	public bool onScreen;

	public Vector3 point;
}

[Serializable]
public class CheckOnScreen : MonoBehaviour
{
	/// <summary>
	/// The point passes when its viewport x and y both lie in [-margin, 1 + margin]. With a margin
	/// of 0.1, x may range from -0.1 to 1.1. The depth (z) is not tested.
	/// </summary>
	public static bool bo(Camera cam, Vector3 point, float excessMargine)
	{
		Vector3 val = cam.WorldToViewportPoint(point);
		bool result = default(bool);
		if (!(val.x < 0f - excessMargine) && !(val.x > 1f + excessMargine) && !(val.y < 0f - excessMargine) && val.y <= 1f + excessMargine)
		{
			result = true;
		}
		return result;
	}

	public static DetailedOnScreenData CheckOnScreenDetailedReturn(Camera cam, Vector3 point, float excessMargine)
	{
		// The returned point is in viewport space, not the world point passed in, so callers can
		// see how far outside the view it lies.
		DetailedOnScreenData detailedOnScreenData = new DetailedOnScreenData();
		detailedOnScreenData.point = cam.WorldToViewportPoint(point);
		if (detailedOnScreenData.point.x < 0f - excessMargine || detailedOnScreenData.point.x > 1f + excessMargine || detailedOnScreenData.point.y < 0f - excessMargine || !(detailedOnScreenData.point.y <= 1f + excessMargine))
		{
			detailedOnScreenData.onScreen = false;
		}
		else
		{
			detailedOnScreenData.onScreen = true;
		}
		return detailedOnScreenData;
	}
}
