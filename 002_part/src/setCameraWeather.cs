/*
 * At Start, copies the skybox that matches TimeOfDayCalc's current Time onto localCamera, using
 * the same 0-3 skybox order.
 */
using UnityEngine;

[System.Serializable]
public class setCameraWeather : MonoBehaviour {
	public  Camera localCamera;
	
    public setCameraWeather()
	{
		
	}
	
	public virtual void Start()
	{
		// Requires a scene object named 1WeatherTime that carries a TimeOfDayCalc. The skybox is
		// set only once, so later weather changes are not followed, and unlike TimeOfDayCalc this
		// ignores the build device.
		GameObject TODC = GameObject.Find("1WeatherTime");
		TimeOfDayCalc TODC_Script = TODC.GetComponent<TimeOfDayCalc>();

		if (TODC_Script.Time == WeatherTimeState.MidDay)
		{
			localCamera.GetComponent<Skybox>().material=TODC_Script.skyboxes[0];
		}
		if (TODC_Script.Time == WeatherTimeState.DuskDawn)
		{
			localCamera.GetComponent<Skybox>().material = TODC_Script.skyboxes[1];
		}
		if (TODC_Script.Time == WeatherTimeState.Snowy)
		{
			localCamera.GetComponent<Skybox>().material = TODC_Script.skyboxes[2];
		}
		if (TODC_Script.Time == WeatherTimeState.Rainy)
		{
			localCamera.GetComponent<Skybox>().material = TODC_Script.skyboxes[3];
		}
		
	}

	public virtual void Update()
	{

		
	}
	
}
