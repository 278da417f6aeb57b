/*
 * Blue bug: sets the blue flag and caches its body and face Animators in Awake.
 */
using UnityEngine;

public class bugBlue : bug
{
    void Awake()
    {
        isBlueBug = true;
        animBody = transform.Find("body").GetComponent<Animator>();
        animFace = transform.Find("face").GetComponent<Animator>();
    }
}
