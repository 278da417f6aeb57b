/*
 * Red bug: sets the red flag for ten life and periodic flames, and caches its animators.
 */
using UnityEngine;

public class bugRed : bug {
    
    void Awake()
    {
        isRedBug = true;
        animBody = transform.Find("body").GetComponent<Animator>();
        animFace = transform.Find("face").GetComponent<Animator>();
    }
}
