/*
 * Static helpers: the distance between two points on the horizontal plane, and word-wrapping text
 * to a character width while keeping its own line breaks.
 */
using UnityEngine;

[System.Serializable]
public class Handyfunctions : MonoBehaviour
{
	public Handyfunctions()
	{}

	void Start()
	{
	}

	void Update()
	{
	}

	// uses the distance in a plane not a 3d space
	public static float DistanceWithoutY(Vector3 Target1, Vector3 Target2)
	{
		Vector3 Target11 = new Vector3(0,0,0);
		// Vector3 is a struct, so this copies it and zeroing y leaves the caller's vector
		// unchanged; (0,5,0) to (3,-2,4) gives 5.
		Target11 = Target1;
		Target11.y = 0;
		
		Vector3 Target12 = new Vector3(0,0,0);
		Target12 = Target2;
		Target12.y = 0;
		
		return Vector3.Distance(Target11, Target12);
	}

	// gets text and then breaks into line size form include newlines!
	public static  string GetWrappedText(string InputString, int StringLength)
	{
		string[] spareStringArray = InputString.Split('\n');
		string NewStringToRet = "";

		foreach(string s in spareStringArray)
		{
			string[] innerArrayHold = s.Split(' ');
			string BuildString = "";

			foreach(string g in innerArrayHold)
			{
				string extensionLength = BuildString + " " + g;

				// Words join with a leading space, so every line starts with one; "aa bb cc" at
				// width 6 yields " aa bb\n cc\n".
				if(extensionLength.Length > StringLength)
				{
					NewStringToRet = NewStringToRet + BuildString + "\n ";
					BuildString = g;
				}
				else
				{
					BuildString = extensionLength;
				}
			}

			NewStringToRet = NewStringToRet + BuildString + "\n";
		}

		return NewStringToRet;
	}
}
