using UnityEngine;

public class rotation : MonoBehaviour {
    
    public float xRotation;
    public float yRotation;
    public float zRotation;

   /// <summary>
   /// Spins by a fixed angle on every tick about sixty times a second, so turning speed follows the
   /// tick rate and not the frame time.
   /// </summary>
   void OnEnable()
     {
         InvokeRepeating("rotate", 0f, 0.0167f);
     }
     void OnDisable()
     {
         CancelInvoke();
     }
     
     public void clickOn()
     {
         // A running repeat is cancelled first, so calling this while spinning keeps one repeat.
         CancelInvoke();
         InvokeRepeating("rotate", 0f, 0.0167f);
     }
     public void clickOff()
     {
        CancelInvoke();
     }
    
    void rotate()
    {
			transform.localEulerAngles += new Vector3(xRotation, yRotation, zRotation);
    }
}
