using UnityEngine;

public class CameraFollow2D : MonoBehaviour {

    // CameraFollow2D Script Variables
    // target - target gmae object that will be followed by the camera, e.g car
    // lookAtTarget - used to switch between fixed camera look angle and free camera look angle
    // height - camera height from target
    // distance - camera distance from target
    // horizontalOffset - camera horizontal move from target
    public Transform target = null;
    public bool lookAtTarget = false;
    public float height = 1f;
    public float distance = 3f;
    public float horizontalOffset = -2f;
    

	// Use this for initialization
	void Start () {
	

	}
	

    // Make this a lateupdate for the smoothest following camera
    void LateUpdate()
    {
        // Makes camera look at target if lookAtTarget is true
        if (lookAtTarget)
        {
            transform.LookAt(target);
        }

        // camera follow the target
        transform.position = new Vector3(target.position.x + horizontalOffset , target.position.y + height, target.position.z - distance );

    }
}
