/*
 * Rotates the object in world space from one-finger drags, or spins it slowly on all three axes
 * when autoRotate is on and no single touch is present.
 */
using UnityEngine;

public class TouchRotateObject : MonoBehaviour
{
 private float h;
 private float v;

 private float horizontalSpeed = 0.3f;
 private float verticalSpeed = 0.3f;
 public bool autoRotate = true;
 
 void Start()
 {}

 void Update()
 {
     // A moving single touch turns 0.3 degrees per pixel: a 10-pixel drag to the right rotates -3
     // degrees around world y.
     if(Input.touchCount == 1)
     {
         var touch = Input.GetTouch(0);
         if(touch.phase == TouchPhase.Moved)
         {
             h = horizontalSpeed * touch.deltaPosition.x;
             transform.Rotate(0, -h, 0, Space.World);

             v = verticalSpeed * touch.deltaPosition.y;
             transform.Rotate(v, 0, 0, Space.World);         
         }
     } else if (autoRotate){
         // Adds a fixed 0.3 degrees per frame, so the spin speed follows the frame rate.
         transform.Rotate(0f, -horizontalSpeed, 0f, Space.World);
         transform.Rotate(verticalSpeed, 0f, 0f, Space.World);
         transform.Rotate(0f,0f, verticalSpeed, Space.World);
     }
 }
}
