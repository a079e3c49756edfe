/*
 * Plays the current mission's voice-over clip, lowering the saved music volume while it runs and
 * restoring it afterwards. StartSound loads the clip from fileNameShort plus the mission number
 * into an AudioSource added on demand. Update waits out startDelay, then plays the clip. After
 * StopSounds or the diary's fade-out it fades over fadeOutTime. Once the clip has stopped and
 * endDelay has elapsed, it restores the music volume and disables itself; OnDisable restores the
 * volume as well.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class VoiceOverManager : MonoBehaviour
{
    public bool runOnStart = true;
    public string fileNameShort = "DiaryVoice/dir";
    private AudioSource thisAudioSource;
    /// <summary>
    /// Fade multiplier from 1 down to 0, applied on top of the master volume.
    /// </summary>
    private float voiceOverVolume = 1f;
    private float currentFadeOutTime = 1f;
    public DiaryProgress diaryManager;
    public float fadeOutTime = 2;
    public float startDelay = 2f;
    public float endDelay = 2f;
    public float dropMusicVolumeTo = 0.25f;
    private float musicVolumeStart = 1f;
    private bool systemRunning;
    private bool stopSystem;

    // Use this for initialization
    public virtual void Start()
    {
        if(runOnStart)
            StartSound();
    }

    public virtual void StopSounds()
    {
        stopSystem = true;
    }

    public virtual void StartSound()
    {
        // Music volume is captured before the voice-over setting is checked, so OnDisable restores
        // the same value even when nothing plays.
        musicVolumeStart = saveLoadSettings.currentSettingsData.volumeMusic;
        if(!saveLoadSettings.currentSettingsData.vOUsed)
            return;
        systemRunning = true;
        // For example, "DiaryVoice/dir" with MissionUpto 3 loads "DiaryVoice/dir3" from a
        // Resources folder.
        string fileName = RuntimeServices.op_Addition(fileNameShort, SaveLoadData.currentSaveData.MissionUpto.ToString());
        if(thisAudioSource == null)
            thisAudioSource = gameObject.AddComponent("AudioSource") as AudioSource;
        if(thisAudioSource != null)
        {
            var audioClip = Resources.Load(fileName, typeof(AudioClip)) as AudioClip;
            if(audioClip != null)
            {
                thisAudioSource.clip = audioClip;
                thisAudioSource.volume = saveLoadSettings.currentSettingsData.volumeMaster;
                thisAudioSource.playOnAwake = false;
                voiceOverVolume = 1f;
                currentFadeOutTime = fadeOutTime;
                // Only lowers the music, never raises it; music already at or below
                // dropMusicVolumeTo stays where it is.
                if((double)saveLoadSettings.currentSettingsData.volumeMusic > (double)dropMusicVolumeTo)
                    saveLoadSettings.currentSettingsData.volumeMusic = dropMusicVolumeTo;
            }
        }
    }

    public virtual void OnDisable()
    {
        saveLoadSettings.currentSettingsData.volumeMusic = musicVolumeStart;
    }

    // Update is called once per frame
    public virtual void Update()
    {
        if(!systemRunning)
            return;
        // startDelay is consumed in place, so the delay runs only once per component.
        if((double)startDelay > 0.0)
        {
            startDelay -= Time.deltaTime;
            if((double)startDelay <= 0.0 && thisAudioSource != null)
                thisAudioSource.Play();
        }
        else
        {
            if(thisAudioSource != null)
            {
                if(diaryManager != null && diaryManager.FadingOut && !stopSystem)
                    StopSounds();
                if(stopSystem)
                {
                    // This uses voiceOverVolume from the previous frame, so the applied fade lags
                    // one frame behind.
                    thisAudioSource.volume = saveLoadSettings.currentSettingsData.volumeMaster * voiceOverVolume;
                    currentFadeOutTime -= Time.deltaTime;
                    if((double)currentFadeOutTime < 0.0)
                    {
                        currentFadeOutTime = 0f;
                        thisAudioSource.Stop();
                    }
                    // Fraction of the fade remaining: fadeOutTime 2 with 0.5 seconds left gives
                    // 0.25.
                    voiceOverVolume = 1f / fadeOutTime * currentFadeOutTime;
                    voiceOverVolume = Mathf.Clamp(voiceOverVolume, 0f, 1f);
                }
                // The end delay counts down whenever the clip is not playing, whether it finished
                // or was faded out.
                if(!thisAudioSource.isPlaying && (double)endDelay > 0.0)
                {
                    endDelay -= Time.deltaTime;
                    if((double)endDelay <= 0.0)
                    {
                        if((double)saveLoadSettings.currentSettingsData.volumeMusic != musicVolumeStart)
                            saveLoadSettings.currentSettingsData.volumeMusic = musicVolumeStart;
                        // Disabling triggers OnDisable, which writes the music volume back once
                        // more.
                        enabled = false;
                    }
                }
            }
        }
    }
}
