using UnityEngine;

public class flame : MonoBehaviour
{
    // A bug's flame burns the players' creatures; a creature's flame burns bugs.
    public bool isBug;

    void Start()
    {
        Destroy(gameObject, 1f);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (isBug && other.gameObject.CompareTag("mainPlayer"))
        {
            other.GetComponent<mainPlayer>().Die();
        }
        else if (!isBug && other.gameObject.CompareTag("bug"))
        {
            other.GetComponent<bug>().KillByFlame();
            Destroy(other.gameObject);
        }
    }
}
