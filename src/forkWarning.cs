/*
 * This lets other code start the object's Animation with its default clip.
 */
using UnityEngine;

public class forkWarning : MonoBehaviour
{
    public void PlayAnim()
    {
        GetComponent<Animation>().Play();
    }
}
