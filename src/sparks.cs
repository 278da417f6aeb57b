/*
 * Emits one particle, plays the system and destroys its object after one second.
 */
using UnityEngine;

public class sparks : MonoBehaviour
{
	void Start ()
	{
		GetComponent<ParticleSystem>().Emit(1);
		GetComponent<ParticleSystem>().Play();
		Destroy(gameObject, 1f);
	}
}
