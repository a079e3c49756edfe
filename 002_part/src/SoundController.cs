using System;
using UnityEngine;


// Base class for sound/music related controllers. Derived from the MonoBehaviour class.
[Serializable]
public class SoundController : MonoBehaviour
{
		public SoundController ()
		{
		}
	

	/// <summary>
	/// Does nothing; MusicPlayer calls it on Start.
	/// </summary>
	public static void LoadSettings ()
	{
	}
	
}
