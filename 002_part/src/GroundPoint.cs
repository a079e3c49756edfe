/*
 * Each frame copies the Target's world x and z onto this object and keeps its own height, so it
 * stays directly above or below the target. Target must be assigned.
 */
using System;

[Serializable]
public class GroundPoint : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform Target;

	public GroundPoint()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		UnityEngine.Vector3 pos = this.transform.position;
		float targetX = this.Target.position.x;
		pos.x = targetX;
		UnityEngine.Vector3 newPosX = pos;
		this.transform.position = newPosX;
		float targetZ = this.Target.position.z;
		pos = this.transform.position;
		pos.z = targetZ;
		UnityEngine.Vector3 newPosZ = pos;
		this.transform.position = newPosZ;
	}

	public virtual void Main()
	{
	}
}
