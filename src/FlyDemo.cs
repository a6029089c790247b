/*
 * Moves the object back and forth along local Z between -Height and +Height, as a cosine of
 * accumulated time times Speed.
 */
using UnityEngine;

public class FlyDemo : MonoBehaviour
{
    float time;
    public float Speed = 1.0f;
    public float Height = 1.0f;

    Transform t;
    void Start()
    {
        t = transform;
    }

    void Update()
    {
        time += Time.deltaTime;

        float d = Mathf.Cos(time * Speed);
        t.localPosition = new Vector3(0, 0, d * Height);
    }
}
