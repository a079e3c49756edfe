/*
 * Spawns a half-second splash at each legacy particle whose energy exceeds the emitter's
 * maxEnergy, then zeroes that particle's energy.
 */
using UnityEngine;


[System.Serializable]
public class SplashScript_Legacy : MonoBehaviour {

public Transform splash;

void LateUpdate ()
{
    Particle[] particles = particleEmitter.particles;
    
    for(int i = 0; i < particleEmitter.particleCount; i++)
    {
        if(particles[i].energy > particleEmitter.maxEnergy)
        {
            Transform tempSplash = (Transform)Instantiate(splash,particles[i].position,Quaternion.identity);
        
        
            particles[i].energy = 0;
            
            Destroy(tempSplash.gameObject,0.5f);
        }
    }
    
    // The particles property returns a copy, so energy edits take effect only when the array is
    // written back.
    particleEmitter.particles = particles;
}
}
