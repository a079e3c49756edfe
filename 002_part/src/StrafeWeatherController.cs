/*
 * Applies one WeatherData preset at Start, chosen by the assigned LevelBlockManager's
 * weatherIndex, or 0 when none is assigned. The preset sets colour, rotation, intensity and shadow
 * strength on a light forced to directional, plus the scene's fog colour, linear fog distances and
 * ambient light.
 */
using UnityEngine;

[System.Serializable]
public class WeatherData
{
	public string weatherName = "Description";
	public Vector3 lightDirection = new Vector3();
	public Color lightColour = new Color();
	public float lightIndenciy = 0.5f;
	public float shadowStrength = 0.7f;
	
	public Color fogColour = new Color();
	public float fogDencity = 0.01f;
	public float linerFogStart = 50;
	public float linerFogEnd = 50;
	public Color ambiantLightColour = new Color();
}

[System.Serializable]
public class StrafeWeatherController : MonoBehaviour 
{
	public WeatherData[] weathers = new WeatherData[0];
	
	public Light directionLight;
	
	public LevelBlockManager blockManger;
	
	public void Start () 
	{
		if(blockManger != null)
			SetWeather(blockManger.weatherIndex);
		else
			SetWeather(0);
	}
	
	public void Update () 
	{
	}
	
	private void SetWeather(int index)
	{
		// An index outside the array changes nothing, leaving light and fog as they were.
		if(index >= 0 && index < weathers.Length)
		{
			if(directionLight != null)
			{
				directionLight.type = LightType.Directional;
		
				directionLight.color = weathers[index].lightColour;
				directionLight.transform.eulerAngles = weathers[index].lightDirection;
				directionLight.intensity = weathers[index].lightIndenciy;
				directionLight.shadowStrength = weathers[index].shadowStrength;	
			}
	
			// Fog is switched on but its mode is not set here, so the start and end distances only
			// take effect under linear fog.
			RenderSettings.fog = true;
			RenderSettings.fogColor = weathers[index].fogColour;
			RenderSettings.fogStartDistance = weathers[index].linerFogStart;
			RenderSettings.fogEndDistance = weathers[index].linerFogEnd;
			RenderSettings.ambientLight = weathers[index].ambiantLightColour;	
		}

	}	
}
