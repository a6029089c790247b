/*
 * Spins the object about the world Y axis. With exactly one touch inside the area, each moved
 * frame turns it by the finger's horizontal drag; otherwise it can turn slowly on its own.
 */
using UnityEngine;

public class TouchHorizontalRotateObject1 : MonoBehaviour
{
    private float h;
    private float v;
    private float horizontalSpeed = 0.2F;
    private float verticalSpeed = 0.3F;
    public bool autoRotate = true;
    public bool inArea = true;

    // Use this for initialization
    void Start()
    {

    }

    public void SetInArea(bool area)
    {
        inArea = area;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount == 1 && inArea)
        {
            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Moved)
            {
                // For example, a 10-pixel drag to the right gives h = 2, which rotates the object
                // by -2 about Y.
                h = horizontalSpeed * touch.deltaPosition.x;
                transform.Rotate(0, -h, 0, Space.World);
                v = verticalSpeed * touch.deltaPosition.y;
            }
        }
        else if (autoRotate)
        {
            transform.Rotate(0, -horizontalSpeed, 0, Space.World);
        }
    }
}
