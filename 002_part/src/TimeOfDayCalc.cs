/*
 * Applies one of four weather and time-of-day presets (MidDay, DuskDawn, Snowy, Rainy) to
 * lighting, fog, skyboxes, the frost overlay, the ground tint and the per-weather object roots
 * whenever the Time field changes. Each case resets this object's transform, sets the main light
 * and ambient colours from the inspector fields, activates one weather root and passes a 0-3 index
 * to TargetTextures. The rain particles follow DogfightController.GlobalSpeed: they stay paused
 * while it is zero and start once it is not. setCameraWeather reads the same Time and skyboxes
 * fields in its Start.
 */
using UnityEngine;

public class TimeOfDayCalc : MonoBehaviour {
    public Camera mainCamera;
    public Camera subCamera;
    /// <summary>
    /// Indexed 0 MidDay, 1 DuskDawn, 2 Snowy, 3 Rainy, both here and in setCameraWeather; non-PC
    /// builds need all four entries.
    /// </summary>
    public Material[] skyboxes;
    public Light MainLight;
    public Color LightingDay;
    public Color LightingEavening;
    public Color LightingSnowy;
    public Color LightingRainy;
    public Color AmbDay;
    public Color AmbEavening;
    public Color AmbSnowy;
    public Color AmbRainy;

    public Transform PlaneLoc;

    /// <summary>
    /// Shares its name with UnityEngine.Time, so inside this class Time means this field, and frame
    /// time would need the full UnityEngine.Time name.
    /// </summary>
    public WeatherTimeState Time = WeatherTimeState.MidDay;
    /// <summary>
    /// NoneSet matches none of the preset cases, so the first Update applies whatever Time starts
    /// as.
    /// </summary>
    public WeatherTimeState PreviousTime = WeatherTimeState.NoneSet;

    public Transform MidDayObj;
    public Transform EveningObj;
    public Transform SnowingObj;
    public Transform RainingObj;
    public GUITexture FrostyTexture;
    public Transform PointLight;

    public CamScript CameraScripts;

    public Material TheGround;

    public GameObject SunObject;
    public Texture2D SunDay;
    public Texture2D SunDawn;
    public Texture2D Moon;
	
	// Added to control rain effect
	public ParticleSystem RainEffect;
	public ParticleSystem SnowEffect;
    public TextureSwitch TargetTextures;

    public virtual void Update() {
        // Presets are applied only on a change of Time, not every frame, so manual tweaks to lights
        // or fog hold until the next change. Paused rain is started once the dogfight moves.
        if (Time == PreviousTime)
        {
            // The isPlaying check stops Play and the 10000 emission rate from being reapplied
            // every frame.
            if (Time == WeatherTimeState.Rainy && RainEffect != null && DogfightController.GlobalSpeed != 0 && !RainEffect.isPlaying)
            { RainEffect.Play(); RainEffect.emissionRate = 10000; }
            return;
        }
        // Stored before the switch runs, so each change is attempted only once; if a step throws,
        // it is not retried on the next frame.
        PreviousTime = Time;

        // Aimed at the world origin on every change, whatever the preset.
        PointLight.transform.LookAt(new Vector3(0,0,0));
        switch (Time)
        {
            case WeatherTimeState.MidDay:
                // Skyboxes are swapped only on non-PC builds; on PC both cameras keep whatever
                // skybox they already had.
                if (GlobalVars.BuildDevice() != buildDevices.PC)
                {
                    mainCamera.GetComponent<Skybox>().material = skyboxes[0];
                    subCamera.GetComponent<Skybox>().material = skyboxes[0];
                }

                // Only the alpha changes, so the overlay keeps its colour; 0 hides it.
                Color dayFrost = FrostyTexture.color;
                dayFrost.a = 0;
                FrostyTexture.color = dayFrost;
                // Every preset places this object at (0, 8000, 0), zeroes its z rotation while
                // keeping x and y, and resets its scale to 1.
                Vector3 dayPosition = this.transform.position;
                dayPosition.x = 0;
                dayPosition.z = 0;
                dayPosition.y = 8000;
                this.transform.position = dayPosition;

                MainLight.color = LightingDay;
                RenderSettings.ambientLight = AmbDay;
                Vector3 dayAngles = this.transform.eulerAngles;
                dayAngles.z = 0;
                this.transform.eulerAngles = dayAngles;
                Vector3 dayScale = this.transform.localScale;
                dayScale.x = 1;
                dayScale.y = 1;
                dayScale.z = 1;
                this.transform.localScale = dayScale;
                // MaxBloom 2 and the SunDay texture are the same in all four presets.
                CameraScripts.MaxBloom = 2;
                SunObject.renderer.material.mainTexture = SunDay;
                // Opaque white; setting a Material's colour changes the material itself, so every
                // renderer using TheGround is affected.
                Color GroundTint = new Color();
                GroundTint.r = 1;
                GroundTint.g = 1;
                GroundTint.b = 1;
                GroundTint.a = 1;
                TheGround.color = GroundTint;
                // Only the fog colour changes between presets; fog density and mode are left
                // untouched.
                RenderSettings.fogColor = new Color(0.476f, 0.615f, 0.78f);
                // Exactly one of the four weather roots stays active in each preset.
                MidDayObj.gameObject.SetActive(true);
                EveningObj.gameObject.SetActive(false);
                SnowingObj.gameObject.SetActive(false);
                RainingObj.gameObject.SetActive(false);
                // Uses the same 0-3 order as the skybox index.
                TargetTextures.UpdatedSituation = 0;
			    // Turn off rain effect
			    if(RainEffect!=null)	{ RainEffect.Clear();RainEffect.Pause();}
                break;
            case WeatherTimeState.DuskDawn:
                // Same steps as MidDay, using the evening light, ambient and fog colours and index
                // 1.
                if (GlobalVars.BuildDevice() != buildDevices.PC)
                {
                    mainCamera.GetComponent<Skybox>().material = skyboxes[1];
                    subCamera.GetComponent<Skybox>().material = skyboxes[1];
                }

                Color duskFrost = FrostyTexture.color;
                duskFrost.a = 0;
                FrostyTexture.color = duskFrost;
                Vector3 duskPosition = this.transform.position;
                duskPosition.x = 0;
                duskPosition.z = 0;
                duskPosition.y = 8000;
                this.transform.position = duskPosition;

                MainLight.color = LightingEavening;

                RenderSettings.ambientLight = AmbEavening;
                Vector3 duskAngles = this.transform.eulerAngles;
                duskAngles.z = 0;
                this.transform.eulerAngles = duskAngles;
                Vector3 duskScale = this.transform.localScale;
                duskScale.x = 1;
                duskScale.y = 1;
                duskScale.z = 1;
                this.transform.localScale = duskScale;
                CameraScripts.MaxBloom = 2;
                SunObject.renderer.material.mainTexture = SunDay;
                Color GTint = new Color();
                GTint.r = 1;
                GTint.g = 1;
                GTint.b = 1;
                GTint.a = 1;
                TheGround.color = GTint;
                RenderSettings.fogColor = new Color(0.298f, 0.227f, 0.203f);


                MidDayObj.gameObject.SetActive(false);
                EveningObj.gameObject.SetActive(true);
                SnowingObj.gameObject.SetActive(false);
                RainingObj.gameObject.SetActive(false);
                TargetTextures.UpdatedSituation = 1;

       			// Turn off rain effect
			    if(RainEffect!=null)	{ RainEffect.Clear();RainEffect.Pause();}
                break;
            case WeatherTimeState.Snowy:
                // Same steps again, with the snow colours and index 2.
                if (GlobalVars.BuildDevice() != buildDevices.PC)
                {
                    mainCamera.GetComponent<Skybox>().material = skyboxes[2];
                    subCamera.GetComponent<Skybox>().material = skyboxes[2];
                }

                Color snowFrost = FrostyTexture.color;
                // An alpha of 0.4 makes the frost overlay partly visible; this is the only preset
                // that shows it.
                snowFrost.a = 0.4f;
                FrostyTexture.color = snowFrost;
                Vector3 snowPosition = this.transform.position;
                snowPosition.x = 0;
                snowPosition.z = 0;
                snowPosition.y = 8000;
                this.transform.position = snowPosition;

                MainLight.color = LightingSnowy;

                RenderSettings.ambientLight = AmbSnowy;
                Vector3 snowAngles = this.transform.eulerAngles;
                snowAngles.z = 0;
                this.transform.eulerAngles = snowAngles;
                Vector3 snowScale = this.transform.localScale;
                snowScale.x = 1;
                snowScale.y = 1;
                snowScale.z = 1;
                this.transform.localScale = snowScale;
                CameraScripts.MaxBloom = 2;
                SunObject.renderer.material.mainTexture = SunDay;
                Color Tint = new Color();
                Tint.r = 1;
                Tint.g = 1;
                Tint.b = 1;
                Tint.a = 1;
                TheGround.color = Tint;
                RenderSettings.fogColor = new Color(0.54f, 0.62f, 0.7f);
                MidDayObj.gameObject.SetActive(false);
                EveningObj.gameObject.SetActive(false);
                SnowingObj.gameObject.SetActive(true);
                RainingObj.gameObject.SetActive(false);
                TargetTextures.UpdatedSituation = 2;
       			// Turn off rain effect
			    if(RainEffect!=null)	{ RainEffect.Clear();RainEffect.Pause();}
                break;
            case WeatherTimeState.Rainy:
                // Rain preset, index 3, and the only preset that can start the rain particles.
                if (GlobalVars.BuildDevice() != buildDevices.PC)
                {
                    mainCamera.GetComponent<Skybox>().material = skyboxes[3];
                    subCamera.GetComponent<Skybox>().material = skyboxes[3];
                }

                Color rainFrost = FrostyTexture.color;
                rainFrost.a = 0;
                FrostyTexture.color = rainFrost;
                Vector3 rainPosition = this.transform.position;
                rainPosition.x = 0;
                rainPosition.z = 0;
                rainPosition.y = 8000;
                this.transform.position = rainPosition;
                MainLight.color = LightingRainy;

                RenderSettings.ambientLight = AmbRainy;
                Vector3 rainAngles = this.transform.eulerAngles;
                rainAngles.z = 0;
                this.transform.eulerAngles = rainAngles;
                Vector3 rainScale = this.transform.localScale;
                rainScale.x = 1;
                rainScale.y = 1;
                rainScale.z = 1;
                this.transform.localScale = rainScale;
                CameraScripts.MaxBloom = 2;
                SunObject.renderer.material.mainTexture = SunDay;
                Color TTint = new Color();
                TTint.r = 1;
                TTint.g = 1;
                TTint.b = 1;
                TTint.a = 1;
                TheGround.color = TTint;
                RenderSettings.fogColor = new Color(0.5f, 0.59f, 0.67f);
                MidDayObj.gameObject.SetActive(false);
                EveningObj.gameObject.SetActive(false);
                SnowingObj.gameObject.SetActive(false);
                RainingObj.gameObject.SetActive(true);
                TargetTextures.UpdatedSituation = 3;

                // If the dogfight is not moving, the rain stays paused, and the early branch of
                // Update starts it later without reapplying the whole preset.
                if (DogfightController.GlobalSpeed != 0)
                {
				    // Turn on rain effect
				    if(RainEffect!=null)	{ RainEffect.Play(); RainEffect.emissionRate = 10000;}
                }
                else
				    if(RainEffect!=null)	{ RainEffect.Pause();}
                break;
        }
    }
}
