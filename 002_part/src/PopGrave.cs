/*
 * Raises a grave after a delay. Start copies the static GraveName and GraveDate into every text
 * mesh. Once startDelay seconds have passed, Update moves graveTarget from startPos to endPos over
 * graveMovementTime seconds, with gaveMovementCurve shaping the motion. Nothing moves while any of
 * the three transforms is unset.
 */
using UnityEngine;

[System.Serializable]
public class PopGrave : MonoBehaviour
{
	public Transform graveTarget;

	public Transform startPos;

	public Transform endPos;

	public float startDelay;

	public float graveMovementTime;

	private float timePassed;

	private float currentPos;

	public AnimationCurve gaveMovementCurve;

	[System.NonSerialized]
	public static string GraveName;

	[System.NonSerialized]
	public static string GraveDate;

	public TextMesh[] GraveNames;

	public TextMesh[] GraveDates;

	public PopGrave()
	{
		startDelay = 7f;
		graveMovementTime = 2f;
	}

	public virtual void Start()
	{
		for (int i = 0; i < GraveNames.Length; i++)
		{
			GraveNames[i].text = GraveName;
		}
		for (int j = 0; j < GraveDates.Length; j++)
		{
			GraveDates[j].text = GraveDate;
		}
		currentPos = 0f;
	}

	public virtual void Update()
	{
		timePassed += Time.deltaTime;
		if (timePassed >= startDelay && graveTarget != null && startPos != null && endPos != null && !(currentPos > 1f))
		{
			// With the defaults 7 and 2, the fraction is 0.5 at 8 s. From 9 s it clamps at 1, and
			// because it never exceeds 1, the target keeps being set to the curve's end point
			// every frame.
			currentPos = 1f / graveMovementTime * (timePassed - startDelay);
			currentPos = Mathf.Clamp(currentPos, 0f, 1f);
			graveTarget.position = Vector3.Lerp(startPos.position, endPos.position, gaveMovementCurve.Evaluate(currentPos));
		}
	}

	public virtual void Main()
	{
	}
}
