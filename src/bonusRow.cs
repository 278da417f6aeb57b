/*
 * Staggers a row element by its GameObject name: row1 to row5 start a beat animation after 0 to
 * 0.8 seconds and hide their CanvasGroup after 1 to 5 seconds. Init shows the row again and
 * restarts only the hide timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bonusRow : MonoBehaviour {
    
    string myName;
    float waitTime;
    float deactivateTime;
    
    void Start () {
        myName = gameObject.name;
        
        // Any other name leaves both delays at zero, so such a row beats and hides almost at once.
        switch(myName)
        {
            case "row1":
                waitTime =  0;
                deactivateTime =  1;
                break;
            case "row2":
                waitTime =  .2f;
                deactivateTime =  2;
                break;
            case "row3":
                waitTime =  .4f;
                deactivateTime =  3;
                break;
            case "row4":
                waitTime =  .6f;
                deactivateTime =  4;
                break;
            case "row5":
                waitTime =  .8f;
                deactivateTime =  5;
                break;
        }
        
        StartCoroutine(CoStartAnimation(waitTime));
        
        StartCoroutine(CoHide(deactivateTime));
    }
    
    public void Init()
    {
        // Stopping every coroutine also cancels a pending beat start, so after Init only the hide
        // runs; for example, row3 hides 3 seconds later.
        StopAllCoroutines();
        GetComponent<CanvasGroup>().alpha = 1;
        StartCoroutine(CoHide(deactivateTime));
    }
    
    public IEnumerator CoStartAnimation(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GetComponent<Animation>().Play("rowBeat");
    }
    
    public IEnumerator CoHide(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GetComponent<CanvasGroup>().alpha = 0;
    }
}
