/*
 * A brick that pops in from zero scale and starts a vertical shake after 2 seconds. It breaks on
 * the fifth Shrink call, which rewards the biter and unlocks the brick's skin the first time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class brick : MonoBehaviour {
    public int life;
    public GameObject prefPuff;
    public string skinID;
    
	void Start () {
        transform.Find("sprite").localScale = Vector3.zero;
        transform.Find("sprite").GetComponent<Animation>().Play("spawnedBrick");
        StartCoroutine(CoShakeVertical(2));
        // Set in Start, so any Inspector value for life is overwritten with 5.
        life = 5;
	}
    
    IEnumerator CoShakeVertical(float time)
    {
        yield return new WaitForSeconds(time);
        transform.Find("sprite").GetComponent<Animation>().Play("shakeVertical");
    }
    
    public void Shrink(GameObject biter)
    {
        life-- ;
        // Only the exact drop to zero breaks the brick, and the biter must carry a mainPlayer
        // component.
        if (life == 0)
        {
            biter.GetComponent<mainPlayer>().anim.SetTrigger("isInLove");
            Instantiate(prefPuff, transform.position, transform.rotation);
            GameObject.Find("muerdeSound").GetComponent<AudioSource>().Play();
            CheckUnlockables();
            Destroy(gameObject);
        }
    }
    
    void CheckUnlockables()
    {
        // A skinID of story never unlocks; any other key is stored as 1 once, so the caption and
        // sound appear only the first time.
        if (skinID != "story" && PlayerPrefs.GetInt(skinID) != 1)
        {
            PlayerPrefs.SetInt(skinID, 1);
            GameObject.Find("infoCaptionManager").GetComponent<infoCaptionManager>().ShowInfoCaption("New skin unlocked!");
            GameObject.Find("hsSound").GetComponent<AudioSource>().Play();
        }
    }
}
