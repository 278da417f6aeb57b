using UnityEngine;

public class fork : MonoBehaviour
{
    public float speed = 10f;

    /// <summary>
    /// Runs along its facing across the board and goes once it is 13 units past the board's middle.
    /// </summary>
    void Update()
    {
        transform.position += transform.up * speed * Time.deltaTime;
        if (Vector3.Dot(transform.position - new Vector3(5, 3, transform.position.z), transform.up) > 13)
            Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("mainPlayer"))
            other.GetComponent<mainPlayer>().Die();
    }
}
