/*
 * This writes the text into infoCaptionText, then fades in infoCaption.
 */
using UnityEngine;
using UnityEngine.UI;

public class infoCaptionManager : MonoBehaviour
{
    public void ShowInfoCaption(string text)
    {
        GameObject.Find("infoCaptionText").GetComponent<Text>().text = text;
        GameObject.Find("infoCaption").GetComponent<Animation>().Play("fadeInInfoCaption");
    }
}
