/*
 * Plays a chosen AudioClip on this object's AudioSource.
 */
using System;
using UnityEngine;

[Serializable]
public class MusicPlaying : MonoBehaviour
{

	[SerializeField]	public AudioClip  SoundPlaying;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Replaces the source's clip and restarts playback from the beginning.
	/// </summary>
	public virtual void SettupNewTrack(AudioClip NewSound)
	{
		audio.clip = NewSound;
		audio.Play();
	}
}
