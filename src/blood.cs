/*
 * Destroys its own GameObject whenever its public DestroyMe method is called.
 */
using UnityEngine;

public class blood : MonoBehaviour {
    public void DestroyMe()
    {
        Destroy(gameObject);
    }
}
