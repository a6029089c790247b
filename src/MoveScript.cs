using UnityEngine;

public class MoveScript : MonoBehaviour
{
	public ParticleSystem particle;
	public Camera camera;

	/* Determines "how far" our mouse position can move the object */
	public float distance = 10;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount == 0) {
			return;
		}

		Ray ray = camera.ScreenPointToRay (Input.GetTouch (0).position);
		// Keeps the current height and takes only x and z from the point distance units along the
		// touch ray.
		Vector3 rayPoint = new Vector3 (ray.GetPoint (distance).x, transform.position.y, ray.GetPoint (distance).z);
		transform.position = rayPoint;



		// Emission starts when the first touch begins; other phases leave it unchanged.
		if (Input.GetTouch (0).phase == TouchPhase.Began) {
			particle.enableEmission = true;
            
		} else {
		}

		if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) {
			particle.enableEmission = false;
		}
	}
}
