/*
 * Exposes the Horizontal and Vertical input axes as one Vector2 through a static method; the Start
 * and Update hooks are empty.
 */
using UnityEngine;

[System.Serializable()]
public class ControllController : MonoBehaviour
{
	public virtual void Start () 
	{
	}
	
	public virtual void Update () 
	{
	}

	public static Vector2 GetAxis()
	{
		Vector2 temp;

		// The axes are read once for the log and again for the returned value.
		temp = new Vector3 (Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));

		print(temp);
		return new Vector2 (Input.GetAxis("Horizontal"),Input.GetAxis("Vertical"));
	}
}
