using UnityEngine;

public class Sign_TOG : MonoBehaviour
{
    /// <summary>
    /// SignsHolder matches signs by this string, so signs with equal types count as the same.
    /// </summary>
    public string type;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
