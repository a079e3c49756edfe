/*
 * While the arrow keys are held, rolls YLayer about its z axis (left positive, right negative) and
 * pitches XLayer about its x axis (up positive, down negative). Both turn at 50 degrees per
 * second, scaled by frame time; ZLayer is not used.
 */
using UnityEngine;

[System.Serializable]
public class NewPlane : MonoBehaviour
{
	public Transform YLayer;

	public Transform XLayer;

	public Transform ZLayer;

	public NewPlane()
	{
		
	}

	public virtual void Start()
	{}
	public virtual void Update()
	{
		if (Input.GetKey("left"))
		{
			this.YLayer.Rotate(0f, 0f, Time.deltaTime * 50);
		}
		if (Input.GetKey("right"))
		{
			this.YLayer.Rotate(0f, 0f, Time.deltaTime * -50);
		}
		if (Input.GetKey("up"))
		{
			this.XLayer.Rotate(Time.deltaTime * 50, 0f, 0f);
		}
		if (Input.GetKey("down"))
		{
			this.XLayer.Rotate(Time.deltaTime * -50, 0f, 0f);
		}
	}

	public virtual void Main()
	{
	}
}
