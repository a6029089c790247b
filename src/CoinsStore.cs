using UnityEngine;

/// <summary>
/// Has no behaviour of its own; every callback is empty.
/// </summary>
public class CoinsStore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
