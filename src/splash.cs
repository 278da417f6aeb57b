/*
 * Shows the splash for 4 seconds, then loads name entry if no name is saved, otherwise the versus
 * scene. On start, the logo and loading text are rotated -90 degrees about z.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class splash : MonoBehaviour
{
	void Start()
	{
		StartCoroutine(LoadNextScene());
		GameObject.Find("logo").GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, -90f);
		GameObject.Find("loadingText").GetComponent<RectTransform>().localEulerAngles = new Vector3(0f, 0f, -90f);
	}

	IEnumerator LoadNextScene()
	{
		yield return new WaitForSeconds(4f);	

		if(PlayerPrefs.GetString("myName")==string.Empty)
		{
			SceneManager.LoadScene("enterName");
		}
		else
		{
			GameObject.Find("logo").GetComponent<CanvasGroup>().alpha = 0f;
			GameObject.Find("loadingText").GetComponent<CanvasGroup>().alpha = 1f;
			SceneManager.LoadScene("versus");
		}
	}
}
