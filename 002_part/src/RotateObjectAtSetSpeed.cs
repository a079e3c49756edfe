using UnityEngine;

public class RotateObjectAtSetSpeed : MonoBehaviour
{
	public SpinDirection spinAxis = SpinDirection.X;
	public float spinSpeed = 1.0f;

	public Transform target;

	// Use this for initialization
	public virtual void Start()
    {
		// get the starting position in case the one is not set
		if(target == null)
			target = transform;
	}
	
	// Update is called once per frame
	public virtual void Update()
    {
		// Falls back to this object again if the target is destroyed at run time.
		if(target == null)
			target = transform;

		if(spinAxis == SpinDirection.X)
		{
			// Spin speed is in degrees per second about the target's local axis.
			target.Rotate(spinSpeed * Time.deltaTime, 0.0f, 0.0f); 
		}
		else if(spinAxis == SpinDirection.Y)
		{
			target.Rotate(0.0f, spinSpeed * Time.deltaTime, 0.0f); 
		}
		else if(spinAxis == SpinDirection.Z)
		{
			target.Rotate(0.0f, 0.0f, spinSpeed * Time.deltaTime); 
		}
	}
}
