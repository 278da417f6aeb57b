/*
 * Waits a random whole number of seconds after start, then fires the Animator's blink trigger
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class blinkEyes : MonoBehaviour {
    
    public Animator anim;
        
    void Awake()
    {
        anim = GetComponent<Animator>();
    }
    
    void Start () {
        // The integer overload excludes the maximum, so the delay is 1 to 9 seconds.
        int n = Random.Range(1,10);
        StartCoroutine(DoBlink(n));
    }
    
    IEnumerator DoBlink(int n)
    {
        yield return new WaitForSeconds(n);
        anim.SetTrigger("isBlinking");
    }
   
}
