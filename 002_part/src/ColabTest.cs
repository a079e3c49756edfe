/*
 * Turns phone tilt into two values from -1 to 1 each frame and prints them as "vertical :
 * horizontal". Each axis maps acceleration to the range 0 to 1 and takes its signed offset from
 * the 0.5 centre. That offset is doubled, multiplied by a gain of 10 and clamped.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ColabTest : MonoBehaviour
{
	public ColabTest()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool reference = true;
		float verticalGain = 10f;
		float horizontalGain = 10f;
		float centreY = 0.5f;
		float centreX = 0.5f;
		float accelX = Input.acceleration.x;
		float accelY = Input.acceleration.y;
		// Maps acceleration -1..1 to 0..1. For example, x = 0.4 gives 1.4, which is halved to 0.7;
		// readings past ±1 clamp to 0 or 1.
		float tiltX = accelX + 1f;
		tiltX = ((!(tiltX >= 0f)) ? 0f : ((!(tiltX <= 2f)) ? 2f : tiltX));
		tiltX /= 2f;
		float tiltY = accelY + 1f;
		tiltY = ((!(tiltY >= 0f)) ? 0f : ((!(tiltY <= 2f)) ? 2f : tiltY));
		tiltY /= 2f;
		// Both distances end up between 0 and 1, because a negative one becomes 1 minus its size.
		// Example: tilt 0.7 gives A = 0.8 and B = 0.2, so xSide is true and horizontal is 0.2 * 2
		// = 0.4; tilt 0.3 gives -0.4.
		float xDistanceA = centreX - tiltX;
		float xDistanceB = tiltX - centreX;
		if (!(xDistanceA >= 0f))
		{
			xDistanceA = 1f - xDistanceA * -1f;
		}
		if (!(xDistanceB >= 0f))
		{
			xDistanceB = 1f - xDistanceB * -1f;
		}
		bool xSide = !(xDistanceA <= xDistanceB);
		float horizontal = Mathf.Min(xDistanceA, xDistanceB);
		horizontal = ((xSide == reference) ? (horizontal * 2f) : (horizontal * -2f));
		float yDistanceA = centreY - tiltY;
		float yDistanceB = tiltY - centreY;
		if (!(yDistanceA >= 0f))
		{
			yDistanceA = 1f - yDistanceA * -1f;
		}
		if (!(yDistanceB >= 0f))
		{
			yDistanceB = 1f - yDistanceB * -1f;
		}
		bool ySide = !(yDistanceA <= yDistanceB);
		float vertical = Mathf.Min(yDistanceA, yDistanceB);
		vertical = ((ySide == reference) ? (vertical * 2f) : (vertical * -2f));
		// With gain 10 the output reaches ±1 once tilt is 0.05 from centre, which is an
		// acceleration of about ±0.1.
		vertical *= verticalGain;
		vertical = ((!(vertical <= 1f)) ? 1f : ((!(vertical >= -1f)) ? -1f : vertical));
		horizontal *= horizontalGain;
		horizontal = ((!(horizontal <= 1f)) ? 1f : ((!(horizontal >= -1f)) ? -1f : horizontal));
		print(RuntimeServices.op_Addition(RuntimeServices.op_Addition((object)vertical, " : "), (object)horizontal));
	}

	public virtual void Main()
	{
	}
}
