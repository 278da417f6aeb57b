/*
 * A randomly tinted candy that stops responding to physics forces after 1 second, starts a
 * fade-out animation at 7 seconds and destroys itself at 8. All three timers start together in
 * Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class candy : MonoBehaviour {
    
    void Start()
    {
        GetComponent<SpriteRenderer>().color = new Color(Random.value, Random.value, Random.value);
        StartCoroutine(ActivateKinematic());
        StartCoroutine(FadeOut());
        StartCoroutine(DestroyMe());
    }

    IEnumerator FadeOut()
    {
        yield return new WaitForSeconds(7);
        GetComponent<Animation>().Play("fadeOut");
    }

    IEnumerator DestroyMe()
    {
        yield return new WaitForSeconds(8);
        Destroy(gameObject);
    }
    
    IEnumerator ActivateKinematic()
    {
        yield return new WaitForSeconds(1);
        GetComponent<Rigidbody2D>().isKinematic = true;
    }

}
