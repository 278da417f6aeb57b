/*
 * Emits a single particle and destroys its parent object after 2 seconds. Meanwhile, each frame
 * pulls every live particle a fraction of the way toward the target.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorLinear : MonoBehaviour {
	
	ParticleSystem ps;
	ParticleSystem.Particle[] m_Particles;
	
	public Transform target;
	public float speed = 5f;
	int numParticlesAlive;
	
	void Start() {
		ps = GetComponent<ParticleSystem>();
		if (!GetComponent<Transform>()) 
			GetComponent<Transform>();
		
        //Spawn a new particle.
        ps.Emit(1);
        ps.Play();
		// Needs a parent; the whole parent, this system included, is removed after 2 seconds.
		Destroy(transform.parent.gameObject,2);
	}
	
	void Update() {
		//Grab particles
		m_Particles = new ParticleSystem.Particle[ps.main.maxParticles];
		numParticlesAlive = ps.GetParticles(m_Particles);
		
		float step = speed * Time.deltaTime;
		
		for (int i = 0; i < numParticlesAlive; i++) {
			// The fraction is speed times frame time; 5 at 0.02 s is 0.1, a tenth of the remaining
			// gap, so particles slow as they close in.
			m_Particles[i].position = 
				Vector3.LerpUnclamped(
				m_Particles[i].position,
                target.position, 
				step);
		}
		//Apply particles
		ps.SetParticles(m_Particles, numParticlesAlive);
	}
}
