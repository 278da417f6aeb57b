/*
 * Spins about z by 2 degrees per second while the public fgirar flag is true.
 */
using UnityEngine;

public class cubeGrass : MonoBehaviour {
    
    public bool fgirar;
    
    void Start()
    {
        fgirar = true;
    }
    
    void Update () {
      if (fgirar)
        transform.Rotate(new Vector3(0, 0, (Time.deltaTime * (2))));  
    }
}
