/*
 * Tilts the object each frame from the device accelerometer, with no smoothing: an x acceleration
 * of 1 gives -5.82 degrees around z, and z acceleration drives the x angle the same way.
 */
using UnityEngine;

public class SphereRotate : MonoBehaviour
{
    float xRotation;
    float zRotation;
    float cameraMovementSpeed = 5.82f;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        xRotation = Input.acceleration.x * cameraMovementSpeed;
        zRotation = Input.acceleration.z * cameraMovementSpeed;
        transform.rotation = Quaternion.Euler (-zRotation, 0, -xRotation);

    }
}
