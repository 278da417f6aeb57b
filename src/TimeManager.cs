/*
 * Sets Time.timeScale, then a coroutine restores it to 1 after a real-time wait that the new scale
 * does not stretch.
 */
using UnityEngine;
using System.Collections;

public class TimeManager : MonoBehaviour
{
    public void DoSlowMotion(float slowTimeTo, float howManyTime)
    {
       Time.timeScale = slowTimeTo;
	   StartCoroutine(CoDoSlowMotion(howManyTime));
    }

	IEnumerator CoDoSlowMotion(float howManyTime)
	{
		yield return new WaitForSecondsRealtime(howManyTime);
		Time.timeScale = 1f;
	}
}
