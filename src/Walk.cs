using UnityEngine;

/// <summary>
/// Walks its object towards waypoint[0] at patrolSpeed units a second, facing the way it goes,
/// until stop is set.
/// </summary>
public class Walk : MonoBehaviour
{
    public Transform[] waypoint = new Transform[1];
    public float patrolSpeed = 1.2f;
    public bool stop;

    void Update()
    {
        if (stop || waypoint.Length == 0 || waypoint[0] == null)
            return;

        Vector3 target = waypoint[0].position;
        if (target != transform.position)
        {
            transform.LookAt(waypoint[0]);
        }
        transform.position = Vector3.MoveTowards(transform.position, target, patrolSpeed * Time.deltaTime);
    }
}
