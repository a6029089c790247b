using UnityEngine;

public class FireWall : MonoBehaviour {
    public GameObject hitPrefab;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    void OnTriggerEnter(Collider other)
    {
        // The lookup result is not used, so entering the trigger has no effect.
        Enemy_TOG enemy = other.gameObject.GetComponent<Enemy_TOG>();
    }
}
