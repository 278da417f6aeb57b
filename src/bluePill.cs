/*
 * On start, shrinks the child named sprite to zero scale and plays its spawn animation.
 */
using UnityEngine;

public class bluePill : MonoBehaviour {

	void Start () {
        transform.Find("sprite").localScale = Vector3.zero;
        transform.Find("sprite").GetComponent<Animation>().Play("spawnedBrick");
    }
}
