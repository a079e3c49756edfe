/*
 * Demo button that hands its clip to a MusicPlaying component, which switches to that clip and
 * starts it.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayMusicDemo : BaseAction
{

	public AudioClip SoundToPlay;
	public MusicPlaying SoundPlayingScript;
	
	public override void OnAction()
	{
		SoundPlayingScript.SettupNewTrack(SoundToPlay);
	}
}
