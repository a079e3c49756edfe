// Job 23: music, sound effects and the diary voice, with volumes from the settings.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Covers music, sound effects and the diary voice. Each test starts from fresh settings, and any
/// sound files it writes are removed afterwards.
/// </summary>
public class Job23MusicSoundTests : GameTest, IDisposable
{
	/// <summary>
	/// Paths of the empty .wav files this test wrote; Dispose deletes them.
	/// </summary>
	readonly List<string> soundFiles = new List<string>();

	/// <summary>
	/// With music volume 0.5 and master volume 0.8, the expected music volume is 0.5 × 0.8 = 0.4.
	/// LevelIntoPlaying is a static, so it is reset for each test.
	/// </summary>
	public Job23MusicSoundTests()
	{
		saveLoadSettings.currentSettingsData = new SettingsData();
		saveLoadSettings.currentSettingsData.volumeMusic = 0.5f;
		saveLoadSettings.currentSettingsData.volumeMaster = 0.8f;
		MusicPlayer.LevelIntoPlaying = false;
	}

	/// <summary>
	/// Deletes each written file, and its folder once that folder is empty. GlobalSpeed is restored
	/// because the pause test sets it to 0.
	/// </summary>
	public new void Dispose()
	{
		foreach (string f in soundFiles)
		{
			File.Delete(f);
			// Only the file's own folder is removed, such as sounds or DiaryVoice. Resources
			// itself stays.
			if (Directory.GetFileSystemEntries(Path.GetDirectoryName(f)).Length == 0) Directory.Delete(Path.GetDirectoryName(f));
		}
		DogfightController.GlobalSpeed = 1;
		base.Dispose();
	}

	// A sound asset under Resources (none are shipped).
	void Sound(string path)
	{
		// Writes a zero-byte file under Resources in the base folder, at the given path with a
		// .wav extension.
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
		Directory.CreateDirectory(Path.GetDirectoryName(file));
		File.WriteAllBytes(file, new byte[0]);
		soundFiles.Add(file);
	}

	// The scene's music object: tagged MusicEmm, its tracks wired in the inspector.
	static MusicPlayer Music()
	{
		// The twenty clips are named Track0 to Track19, so a clip's name tells which track index
		// was chosen.
		GameObject go = new GameObject("Music");
		go.tag = "MusicEmm";
		go.AddComponent<AudioSource>();
		MusicPlayer music = go.AddComponent<MusicPlayer>();
		music.MusicTracks = new AudioClip[20];
		for (int i = 0; i < 20; i++) music.MusicTracks[i] = new AudioClip { name = "Track" + i };
		return music;
	}

	[Fact]
	public void MusicKeepsPlayingAcrossLevelsAndDucksUnderTheDiaryVoice()
	{
		// The first music object survives the level load. It plays Track18 for MedalScene at 0.4.
		MusicPlayer music = Music();
		Frames(1);
		Application.LoadLevel("MedalScene");
		Frames(30, 0.1f);
		Assert.True(music);
		Assert.Equal("Track18", music.audio.clip.name);
		Assert.True(music.audio.isPlaying);
		Assert.Equal(0.4f, music.audio.volume, 3);

		Application.LoadLevel("DiaryNew");
		// A second music object made in the new level must be gone after the frames, while the
		// first one carries on.
		MusicPlayer copy = Music();
		SaveLoadData.currentSaveData = new SaveAccount();
		SaveLoadData.currentSaveData.MissionUpto = 3;
		// The voice file's number, dir3, matches MissionUpto 3.
		Sound("DiaryVoice/dir3");
		VoiceOverManager voice = Make<VoiceOverManager>();
		Frames(30, 0.1f);
		Assert.False(copy);
		Assert.Equal("Track3", music.audio.clip.name);
		// While the voice plays, the music is ducked to 0.2, half of 0.4.
		Assert.Equal(0.2f, music.audio.volume, 3);

		// After StopSounds, the voice component disables itself and the music returns to 0.4. The
		// ducking must not change the stored music volume of 0.5.
		voice.StopSounds();
		Frames(60, 0.1f);
		Assert.False(voice.enabled);
		Assert.Equal(0.5f, saveLoadSettings.currentSettingsData.volumeMusic);
		Assert.Equal(0.4f, music.audio.volume, 3);
		AssertNoScriptErrors();
	}

	/// <summary>
	/// An empty track list means the level sets no clip. Several tracks mean any one of them may be
	/// chosen.
	/// </summary>
	[Theory]
	[InlineData("MedalScene", 18)]
	[InlineData("Patrol", 11)]
	[InlineData("Bustplane", 12)]
	[InlineData("Credits", 14)]
	[InlineData("MainMenu", 8, 9)]
	[InlineData("OptionsMenu", 3, 4, 5, 6)]
	[InlineData("Loading")]
	[InlineData("Hangar")]
	public void TrackChosenForTheLevel(string level, params int[] tracks)
	{
		MusicPlayer music = Music();
		Frames(1);
		Application.LoadLevel(level);
		Frames(5, 0.1f);
		if (tracks.Length == 0)
			Assert.Null(music.audio.clip);
		else
		{
			Assert.Contains(music.CurrentTrack, tracks);
			Assert.Equal("Track" + music.CurrentTrack, music.audio.clip.name);
		}
		AssertNoScriptErrors();
	}

	[Fact]
	public void SoundsPlayByNameFromSoundsAndHoldWhilePaused()
	{
		// The engine source's SetVolume gives SFX 0.5 × master 0.8 = 0.4.
		saveLoadSettings.currentSettingsData.volumeSFX = 0.5f;
		Sound("sounds/Gun Fire");
		Sound("sounds/Button Click Menu");
		// Only "Gun Fire" is preloaded. "Missing" has no file, so PlaySound returns null and both
		// log lines appear.
		Make<SFXToLoad>().audioClipsToload = new[] { "Gun Fire" };
		AudioSource engine = new GameObject("Engine").AddComponent<AudioSource>();
		engine.gameObject.AddComponent<SetVolume>();
		Frames(1);
		GameObject shot = SFXSpawn.PlaySound(Vector3.zero, new[] { "Gun Fire" }, 1, 100);
		Assert.Null(SFXSpawn.PlaySound(Vector3.zero, new[] { "Missing" }, 1, 100));
		Frames(1);
		Assert.Equal("Gun Fire", shot.audio.clip.name);
		Assert.True(shot.audio.isPlaying);
		Assert.False(engine.mute);
		Assert.Equal(0.4f, engine.volume, 3);

		// As the pause does (GameManager.PauseFlipSwitch, DogfightController).
		SFXSpawn.Paused = true;
		SFXSpawn.masterSFXVolume = 0;
		DogfightController.GlobalSpeed = 0;
		GameObject click = SFXSpawn.PlaySound(Vector3.zero, new[] { "Button Click Menu" }, 10, 1);
		Frames(1);
		Assert.True(shot);
		Assert.False(shot.audio.isPlaying);
		Assert.True(click.audio.isPlaying);
		Assert.True(engine.mute);

		SFXSpawn.Paused = false;
		SFXSpawn.masterSFXVolume = 1;
		DogfightController.GlobalSpeed = 1;
		Frames(1);
		Assert.True(shot.audio.isPlaying);
		Assert.False(engine.mute);

		Application.LoadLevel("MainMenu");
		Assert.Contains("Missing NULL SOUND!!!", Host.Log);
		Assert.Contains("Missing was not preloaded", Host.Log);
		AssertNoScriptErrors();
	}

	[Fact]
	public void TheLastMissionsDiaryPagePlaysItsOwnTrack()
	{
		MusicPlayer music = Music();
		DiaryTrackSellect diary = music.gameObject.AddComponent<DiaryTrackSellect>();
		diary.musicForLevel = new int[] { 1, 2, 12 }; // the last mission: music 12, track 16
		music.diaryTrackObject = diary;
		Frames(1);
		// MissionUpto 2 picks index 2 of musicForLevel.
		SaveLoadData.currentSaveData.MissionUpto = 2;
		Application.LoadLevel("DiaryNew");
		Frames(30, 0.1f);
		Assert.Equal("Track16", music.audio.clip.name); // not the fallback, Track3
		Assert.True(music.audio.isPlaying);
		AssertNoScriptErrors();
	}
}
