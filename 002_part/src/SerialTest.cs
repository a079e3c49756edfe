/*
 * Component with empty Update and Main methods; it has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class SerialTest : MonoBehaviour
{
	public SerialTest()
	{
		
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
