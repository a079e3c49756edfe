using UnityEngine;


/// <summary>
/// Logs the energy of the first particle.
/// </summary>
[System.Serializable]
public class ParticleHit : MonoBehaviour {

void LateUpdate () {
    
    // Fetch all particles
    Particle[] particles = particleEmitter.particles;
    
    // Nothing to log when the emitter has no particles.
    if (particles.Length == 0)
        return;
    print ("Particle" + 1 + "energy is" + particles[0].energy);

        if (particles[0].energy > particleEmitter.maxEnergy)
            print("Hit Surface.");
}
}
