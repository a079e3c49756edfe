using System;
using UnityEngine;

[Serializable()]
public class DiaryTrackSellect : MonoBehaviour
{
	public int[] musicForLevel;
	//use for initialization
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{

	
	}
	
	
	
	/// <summary>
	/// Unknown ids and out-of-range missions return 999 as a no-track value.
	/// </summary>
	public virtual int currentMission(int currentMissionTarg)
	{
		// The check covers every array entry, so only indices past the end return 999; a negative
		// index would throw.
		if (currentMissionTarg < musicForLevel.Length)
		{

			if (musicForLevel[currentMissionTarg] == 1)
				return 3;
			else if (musicForLevel[currentMissionTarg] == 2)
				return 4;
			else if (musicForLevel[currentMissionTarg] == 3)
				return 5;
			else if (musicForLevel[currentMissionTarg] == 4)
				return 6;
			else if (musicForLevel[currentMissionTarg] == 5)
				return 8;
			else if (musicForLevel[currentMissionTarg] == 6)
				return 9;
			else if (musicForLevel[currentMissionTarg] == 12)
				return 16;
			else if (musicForLevel[currentMissionTarg] == 14)
				return 17;
			else if (musicForLevel[currentMissionTarg] == 15)
				return 17;
			else
				return 999;
		}
		else
		{
			return 999;
		}
	}
}
