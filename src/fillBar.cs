/*
 * Shakes the back bar that matches this fill bar: p1FillBar shakes backBar1, and any other name
 * shakes backBar2.
 */
using UnityEngine;

public class fillBar : MonoBehaviour {
    
    public void ShakeBar()
    {
        if(gameObject.name == "p1FillBar")
        {
            GameObject.Find("backBar1").GetComponent<Animation>().Play("shakeBar");
        }
        else
        {
            GameObject.Find("backBar2").GetComponent<Animation>().Play("shakeBar");
        }
    }
}
