/*
 * Keeps the GameObject's particle system in step with the game's pause: every frame it plays while
 * DogfightController.GlobalSpeed is nonzero and pauses when it is zero.
 */
using UnityEngine;

[System.Serializable]
public  class PausableParticle : MonoBehaviour {

    public ParticleSystem Systemparticlay;


    public bool ExpectedToBePlaying;

	// Use this for initialization
    public void Start()
    {
        Systemparticlay = (ParticleSystem) gameObject.GetComponent(typeof(ParticleSystem));
        ExpectedToBePlaying =true;
	}
	
	// Update is called once per frame
    public void Update()
    {
			if(DogfightController.GlobalSpeed != 0){
			Systemparticlay.Play();
			}else{
			Systemparticlay.Pause();
			}
			
	}
}
