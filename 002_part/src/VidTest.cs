/*
 * Component with empty Start, Update and Main methods; it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class VidTest : MonoBehaviour
{
	public VidTest()
	{
		
	}

	public virtual void Start()
	{}
	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
