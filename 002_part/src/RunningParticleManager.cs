/*
 * Watches one spawned particle effect and reports its completion to ParticleManager by name and
 * index. SetUpData assigns that identity and the force-kill settings; until then, Update and
 * OnDisable do nothing. Completion is reported when all systems stop or after the force-kill time,
 * or late if the object is disabled first.
 */
using UnityEngine;

[System.Serializable]
  public class RunningParticleManager : MonoBehaviour
  {
  	private string particleName = string.Empty;
    private int particleIndex = -1;
    private ParticleSystem[] thisParticleSystems = new ParticleSystem[0];
  	private bool done = true;

	private bool forceKill = false;
	private float forceKillAfter;
	private float currentKillTime = 0;
	
	private bool loopingParticle = false;

	public float timeAllowedWithNoParticals = 0.05f;
	
	public void OnEnable()
	{
		loopingParticle = false;
		if (thisParticleSystems.Length == 0)
			thisParticleSystems = gameObject.GetComponentsInChildren<ParticleSystem>() as ParticleSystem[];
		foreach (ParticleSystem partical in thisParticleSystems)
		{
			if (partical.loop == true)
				loopingParticle = true;
		}
		currentKillTime = 0;
		done = false;
	}
	
	public void OnDisable()
	{
		if (particleName.Length == 0)
			return;
		if (done == false)
			ParticleManager.ReportParticleDoneLate(particleName, particleIndex);
	}
	
    // Update is called once per frame
    public void Update()
	{
		if (particleName.Length == 0)
			return;
		// Looping effects never finish on their own, so they are only reported through OnDisable.
		if (done == true || loopingParticle == true)
			return;
		if (forceKill == true)
		{
			currentKillTime += Time.deltaTime;
			if (currentKillTime >= forceKillAfter)
				ReportFinished();
			return;
		}
		bool allStopped = true;
		foreach (ParticleSystem thisPartical in thisParticleSystems)
		{
			if (thisPartical.isPlaying == true)
				allStopped = false;
		}
		if (allStopped == true)
			ReportFinished();
		return;
	}
	
	public void SetUpData(string thisName, int index, bool willForceKill, float forceKillTime)
	{
		particleName = thisName;
		particleIndex = index;
		currentKillTime = 0;
		forceKill = willForceKill;
		forceKillAfter = forceKillTime;
		done = false;
		
		// This only sees systems already cached by OnEnable and never clears loopingParticle;
		// OnEnable is what resets that flag.
		foreach (ParticleSystem partical in thisParticleSystems)
		{
			if (partical.loop == true)
				loopingParticle = true;
		}
	}
	
	public void ReportFinished()
	{
		done = true;
		ParticleManager.ReportParticleDone(particleName, particleIndex);
	}
}
