/*
 * Applies the weather held in the static currentTakeOffWeather when the take-off scene starts. It
 * toggles the rain and snow objects, sets the scene light's colour and shadow strength, and
 * switches fog. Clear uses the clear light with fog off. Fog, rain and snow all share the rain
 * light and fog values, differing only in which particle object is active and in rain's extra
 * audio. Any other weather value leaves the scene as it was set up, apart from the take-off audio.
 */
using System;
using UnityEngine;

[Serializable]
public class TakeOffWeatherManager : MonoBehaviour
{
    public GameObject rainObject;
    public GameObject snowObject;
    public Light sceneLight;
    public Color clearLightColor = new Color();
    public float clearShadowPower = 0.5f;
    public Color rainLightColor = new Color();
    public float rainShadowPower = 0.1f;
    public float clearFogStartDistance;
    public float clearFogDensity = 0.010f;
    public float rainFogStartDistance = 0.1f;
    public float rainFogDensity = 15f;
    public string[] takeOffAudio;
    public string[] takeOffRainAudio;
    public float rainVolume = 0.7f;
    /// <summary>
    /// Static, so it is shared by every instance and outlives scene loads.
    /// </summary>
    [System.NonSerialized]
    public static CurrentWeather currentTakeOffWeather = CurrentWeather.CLEAR;

    // Use this for initialization
    public virtual void Start()
    {
        // Take-off audio plays first at volume 1 for every weather; rain adds a second layer at
        // rainVolume.
        SFXSpawn.PlaySound(transform.position, takeOffAudio, 1, 10);
        // This local copy shadows the static field.
        var currentTakeOffWeather = TakeOffWeatherManager.currentTakeOffWeather;
        if(currentTakeOffWeather == CurrentWeather.CLEAR)
        {
            SetRainActive(false);
            SetSnowActive(false);
            SetLightSettings(true);
            SetFogSettings(true);
        }
        else
        {
            if(currentTakeOffWeather == CurrentWeather.FOG)
            {
                SetRainActive(false);
                SetSnowActive(false);
                SetLightSettings(false);
                SetFogSettings(false);
            }
            else
            {
                if(currentTakeOffWeather == CurrentWeather.RAIN)
                {
                    SetRainActive(true);
                    SetSnowActive(false);
                    SetLightSettings(false);
                    SetFogSettings(false);
                    SFXSpawn.PlaySound(transform.position, takeOffRainAudio, rainVolume, 10);
                }
                else
                {
                    if(currentTakeOffWeather == CurrentWeather.SNOW)
                    {
                        SetRainActive(false);
                        SetSnowActive(true);
                        SetLightSettings(false);
                        SetFogSettings(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clear turns fog off but still writes the clear values, so they are in place if fog is
    /// enabled later. Which value matters depends on RenderSettings.fogMode: start distance for
    /// linear fog, density for exponential.
    /// </summary>
    private void SetFogSettings(bool clear)
    {
        if(clear)
        {
            RenderSettings.fog = false;
            RenderSettings.fogStartDistance = clearFogStartDistance;
            RenderSettings.fogDensity = clearFogDensity;
        }
        else
        {
            RenderSettings.fog = true;
            RenderSettings.fogStartDistance = rainFogStartDistance;
            RenderSettings.fogDensity = rainFogDensity;
        }
    }

    private void SetLightSettings(bool clear)
    {
        // With no light assigned, only the light step is skipped; fog and particles still change.
        if(sceneLight != null)
        {
            if(clear)
            {
                sceneLight.color = clearLightColor;
                sceneLight.shadowStrength = clearShadowPower;
            }
            else
            {
                sceneLight.color = rainLightColor;
                sceneLight.shadowStrength = rainShadowPower;
            }
        }
    }

    private void SetRainActive(bool active)
    {
        if(rainObject != null)
            rainObject.SetActive(active);
    }

    private void SetSnowActive(bool active)
    {
        if(snowObject != null)
            snowObject.SetActive(active);
    }
}
