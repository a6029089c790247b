using UnityEngine;

public class CameraLook : MonoBehaviour {
    public Transform target;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Runs every frame and throws if target is left unassigned.
        this.transform.LookAt(target);
	}
}
