/*
 * Each frame copies the live particles, moves each toward the target at up to speed units per
 * second, and writes them back.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class particleAttractorMove : MonoBehaviour {
	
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
			// MoveTowards caps each move at step and never passes the target; speed 5 at 0.02 s
			// moves 0.1 units per frame.
			m_Particles[i].position = 
				Vector3.MoveTowards(
				m_Particles[i].position,
                target.position, 
				step);
		}
		//Apply particles
		ps.SetParticles(m_Particles, numParticlesAlive);
	}
}
