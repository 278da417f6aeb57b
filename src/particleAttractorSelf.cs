using UnityEngine;

/// <summary>
/// Bends each particle toward the next alive particle's position, the last toward the first,
/// drawing the group together.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSelf : MonoBehaviour {
	
	ParticleSystem ps;
	ParticleSystem.Particle[] m_Particles;

	public float speed = 5f;
	int numParticlesAlive;
	
	void Start() {
		ps = GetComponent<ParticleSystem>();
		if (!GetComponent<Transform>()) 
			GetComponent<Transform>();
	}
	
	void Update() {
		//Grab particles
		m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
		numParticlesAlive = ps.GetParticles(m_Particles);
				
		// The step is a fraction of the spherical interpolation, not a distance, so raising speed
		// moves particles further each frame.
		float step = speed * Time.deltaTime;
		
		for (int i = 0; i < numParticlesAlive; i++) {
			m_Particles[i].position = 
				Vector3.SlerpUnclamped( 
				m_Particles[i].position,
                m_Particles[(i + 1) % numParticlesAlive].position, 
				step);
		}
		//Apply particles
		ps.SetParticles(m_Particles, numParticlesAlive);
	}
}
