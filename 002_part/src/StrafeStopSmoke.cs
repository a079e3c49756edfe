using UnityEngine;

public class StrafeStopSmoke : MonoBehaviour
{
	/// <summary>
	/// Checked each frame; emitters are only touched when the value changes.
	/// </summary>
	public bool smokeEnabled = false;	// set this true to turn the smoke on
	public GameObject emitter;			// The game object that the smook tarts spawn from

	/// <summary>
	/// Starts false, so smoke enabled from the start is applied on the first Update.
	/// </summary>
	private bool lastSmoke = false;		// Used to track the last smoke emissin has on it

	// Use this for initialization
	public virtual void Start()
    {
	
	}
	
	// Update is called once per frame
	public virtual void Update()
    {
		// Check the the smoke emmission is the same as last time
		if(smokeEnabled != lastSmoke)
		{

			// If it is not make it so!
			if(emitter != null)
			{
				// Get all the particle emitters and set them
				var partEmitters = emitter.GetComponentsInChildren<ParticleSystem>() as ParticleSystem[];
			
				// Sets every particle system under the emitter, including ones nested deeper.
				foreach(var eddy in partEmitters)
					eddy.enableEmission = smokeEnabled;
			}

			// Set the last smoke to whatever the current smoke in is
			lastSmoke = smokeEnabled;
		}
	}
}
