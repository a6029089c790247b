using UnityEngine;

public class MoveScriptMouse : MonoBehaviour
{
	public ParticleSystem particle;

	/* Determines "how far" our mouse position can move the object */
	public float distance = 10;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// Only x and z follow the cursor ray; height stays fixed.
		Vector3 rayPoint = new Vector3 (ray.GetPoint (distance).x, transform.position.y, ray.GetPoint (distance).z);
		transform.position = rayPoint;
		// Emission mirrors the left button state every frame.
		if (Input.GetMouseButton (0)) {
			particle.enableEmission = true;

		} else {
			particle.enableEmission = false;
		}
	}
}
