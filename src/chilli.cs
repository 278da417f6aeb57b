/*
 * On start, collapses the sprite child to zero scale and plays its spawn animation.
 */
using UnityEngine;

public class chilli : MonoBehaviour {

	void Start () {
        transform.Find("sprite").localScale = Vector3.zero;
        transform.Find("sprite").GetComponent<Animation>().Play("spawnedBrick");
    }
}
