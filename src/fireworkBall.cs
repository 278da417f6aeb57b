/*
 * A firework shell that launches itself upward with a random force and plays one of three launch
 * sounds. After a fuse, it plays one of four explosion sounds, spawns its Explosion prefab and
 * destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class fireworkBall : MonoBehaviour {
    
    Rigidbody2D rb;
    public GameObject Explosion;
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        // Integer arguments choose the integer Range, so the launch force is a whole number from 200
        // to 299.
        float force = Random.Range(200, 300);
        rb.AddForce(transform.up * force);
        
        // Range(0, 3) yields 0 to 2, so each launch sound has equal odds.
        switch(Random.Range(0, 3))
        {
            case 0:
                GameObject.Find("fireL1").GetComponent<AudioSource>().Play();
                break;
            case 1:
                GameObject.Find("fireL2").GetComponent<AudioSource>().Play();
                break;
            case 2:
                GameObject.Find("fireL3").GetComponent<AudioSource>().Play();
                break;
        }
        
        // The integer overload applies here too, so Range(2, 3) always returns 2 and the fuse is
        // two seconds.
        float fuseTime = Random.Range(2, 3);
        StartCoroutine(DoExplosion(fuseTime));
    }

    IEnumerator DoExplosion(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Range(0, 4) yields 0 to 3, one case per explosion sound.
        int nRando = Random.Range(0, 4);
        
        switch(nRando)
        {
            case 0:
                GameObject.Find("fireE1").GetComponent<AudioSource>().Play();
                break;
            case 1:
                GameObject.Find("fireE2").GetComponent<AudioSource>().Play();
                break;
            case 2:
                GameObject.Find("fireE3").GetComponent<AudioSource>().Play();
                break;
            case 3:
                GameObject.Find("fireE4").GetComponent<AudioSource>().Play();
                break;
        }
        
        // The explosion appears where the shell is when the fuse ends, not where it launched.
        Instantiate(Explosion, transform.position, transform.rotation);
        Destroy(gameObject);
    }
}
