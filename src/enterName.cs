/*
 * Name-entry screen. Start caches the input and caption texts and turns the panel -90 degrees.
 * SaveName either stores the name in PlayerPrefs and loads the versus scene, or shows an error
 * caption.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class enterName : MonoBehaviour {
    
    Text inputText;
    Text captionText;
    
    void Start()
    {
        inputText = GameObject.Find("inputText").GetComponent<Text>();
        captionText = GameObject.Find("captionText").GetComponent<Text>();
        GameObject.Find("panel").GetComponent<RectTransform>().transform.localEulerAngles = new Vector3(0, 0, -90);
    }
    
    public void SaveName()
    {
        // Accepts only names of five or more characters; a four-letter name gets the too-short
        // caption and sound.
        if (inputText.text != string.Empty && inputText.text.Length > 4)
        {
            PlayerPrefs.SetString("myName", inputText.text);
            GameObject.Find("botonSound").GetComponent<AudioSource>().Play();
            StartCoroutine(LoadNextScene());
        }
        else
        {
            captionText.text = "Name too short :(";
            GameObject.Find("emptySound").GetComponent<AudioSource>().Play();
        }
    }
    
    IEnumerator LoadNextScene()
    {
        // Yields once before hiding the input, showing the loading text and loading the scene.
        yield return new WaitForSeconds(0);
        GameObject.Find("InputField").GetComponent<CanvasGroup>().alpha = 0;
        GameObject.Find("loadingText").GetComponent<CanvasGroup>().alpha = 1;
        SceneManager.LoadScene("versus");
    }
}
