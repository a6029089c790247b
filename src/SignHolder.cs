/*
 * Hides its own game object once the linked renderer has no sprite or is disabled; Update then
 * stops running, so nothing here reactivates it.
 */
using UnityEngine;

public class SignHolder : MonoBehaviour
{
    public SpriteRenderer sprite;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(sprite.sprite == null) {
            gameObject.SetActive(false);
        }
        if (!sprite.enabled) {
            gameObject.SetActive(false);
        }
    }
}
