using UnityEngine;

public class DestoryEnemyArea : MonoBehaviour
{
    public GameObject hitPrefab; 

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        // Instantiate and removeAllSigns both run for every collider that enters, so each entering
        // object is expected to carry Enemy_TOG.
        Enemy_TOG enemy = other.gameObject.GetComponent <Enemy_TOG>(); 

        Instantiate(hitPrefab, other.transform.position, Quaternion.identity);

      enemy.removeAllSigns();

    }
}
