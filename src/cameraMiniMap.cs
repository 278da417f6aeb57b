/*
 * Once AttachCameraToPlayer supplies a target, each frame moves the minimap camera to the target's
 * x and y at a z of -10.
 */
using UnityEngine;

public class cameraMiniMap : MonoBehaviour {
    
	Transform target;
	Vector3 tar;
	bool playerSpawned;

	void Start()
	{
		playerSpawned = false;
	}

	void Update ()
    {
		if (playerSpawned)
  			{
				transform.position = new Vector3(target.position.x, target.position.y,-10);
  			}
	}
        
    public void AttachCameraToPlayer(Transform tran)
    {
  			target = tran;
  			playerSpawned = true;
    }
}
