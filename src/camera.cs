/*
 * Plays one of three camera shake animations at random. All three are stopped first, so a new
 * shake restarts cleanly even mid-shake.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    Transform target;
    Vector3 tar, cam;
    bool playerSpawned;

    public void ShakeCamera()
    {
        GetComponent<Animation>().Stop("shakeCamera");
        GetComponent<Animation>().Stop("shakeCamera2");
        GetComponent<Animation>().Stop("shakeCamera3");

        // Range(0, 3) gives 0 to 2, one case per clip.
        switch (Random.Range(0, 3))
        {
            case 0:
                GetComponent<Animation>().Play("shakeCamera");
                break;
            case 1:
                GetComponent<Animation>().Play("shakeCamera2");
                break;
            case 2:
                GetComponent<Animation>().Play("shakeCamera3");
                break;
        }
    }
}
