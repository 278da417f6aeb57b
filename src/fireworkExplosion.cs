/*
 * Gives the firework explosion a fixed 3-second life, destroying its GameObject when the timer set
 * in Start ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireworkExplosion : MonoBehaviour {
    
    void Start () {
        StartCoroutine(Destroyme());
	}
	
	IEnumerator Destroyme()
    {
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }
}
