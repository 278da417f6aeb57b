/*
 * Each frame copies the live particles, swings each toward the target along an arc by speed times
 * frame time, and writes them back.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorSpherical : MonoBehaviour {
	
	ParticleSystem ps;
	ParticleSystem.Particle[] m_Particles;
	
	public Transform target;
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
		
		float step = speed * Time.deltaTime;
		
		for (int i = 0; i < numParticlesAlive; i++) {
			// SlerpUnclamped treats positions as vectors from the world origin, so paths curve
			// around it, and a step over 1 goes past the target.
			m_Particles[i].position = 
				Vector3.SlerpUnclamped(
				m_Particles[i].position,
                target.position, 
				step);
		}
		//Apply particles
		ps.SetParticles(m_Particles, numParticlesAlive);
	}
}
