/*
 * A bomb that pulses its sprite. When a trigger collider tagged poop enters, it destroys that
 * object, plays one of four explosion sounds, spawns puff and explosion prefabs at its own
 * position, and then removes itself.
 */
using UnityEngine;

public class bomb : MonoBehaviour {
    
    public GameObject prefExplotion;
    public GameObject prefPuff;
    
    void Start()
    {
        transform.Find("sprite").GetComponent<Animation>().Play("heartBeat");
    }
    
    void OnTriggerEnter2D (Collider2D other) 
    {
        if (other.gameObject.CompareTag("poop"))
        {
            Destroy(other.gameObject);
            DoBombCollision();
        }
    }
    
    void DoBombCollision()
    {
        DoBombSound();
        Instantiate(prefPuff, transform.position, transform.rotation);
        Instantiate(prefExplotion, transform.position, transform.rotation);
        Destroy(gameObject);
    }
    
    public void DoBombSound()
    {
        // Range(0, 4) yields 0 to 3, one case per sound, and each sound object is looked up by
        // name on every call.
        switch(Random.Range(0, 4))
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
    }
}
