/*
 * Displays one, two or three signs by copying their sprites into matching renderers and enabling
 * them, keeping the signs in private slots. Removing a sign compares by its type string rather
 * than by reference, so it clears every slot whose sign shares that type and disables that slot's
 * renderer.
 */
using UnityEngine;

public class SignsHolder : MonoBehaviour
{
    private Sign_TOG sign1;
    private Sign_TOG sign2;
    private Sign_TOG sign3;

    public SpriteRenderer sign1sprite;
    public SpriteRenderer sign2sprite;
    public SpriteRenderer sign3sprite;

    /// <summary>
    /// Fills only the first slot; slots two and three keep whatever an earlier call left.
    /// </summary>
    public void AddSign(Sign_TOG sign1)
    {
        sign1sprite.sprite = sign1.GetComponent<SpriteRenderer>().sprite;
        sign1sprite.enabled = true;

        this.sign1 = sign1;
    }

    public void AddSign(Sign_TOG sign1, Sign_TOG sign2)
    {
        sign1sprite.sprite = sign1.GetComponent<SpriteRenderer>().sprite;
        sign2sprite.sprite = sign2.GetComponent<SpriteRenderer>().sprite;
        sign1sprite.enabled = sign2sprite.enabled = true;

        this.sign1 = sign1;
        this.sign2 = sign2;
    }

    public void AddSign(Sign_TOG sign1, Sign_TOG sign2, Sign_TOG sign3)
    {
        sign1sprite.sprite = sign1.GetComponent<SpriteRenderer>().sprite;
        sign2sprite.sprite = sign2.GetComponent<SpriteRenderer>().sprite;
        sign3sprite.sprite = sign3.GetComponent<SpriteRenderer>().sprite;
        sign1sprite.enabled = sign2sprite.enabled = sign3sprite.enabled = true;

        this.sign1 = sign1;
        this.sign2 = sign2;
        this.sign3 = sign3;
    }

    public void removeSign(Sign_TOG sign)
    {
        if (sign1 != null && sign1.type == sign.type) {
            sign1sprite.enabled = false;
            // Clearing the slot means a later removal of the same type skips it.
            sign1 = null;
        }
            
        if (sign2 != null && sign2.type == sign.type)
        {
            sign2sprite.enabled = false;
            sign2 = null;
        }
            
        if (sign3 != null && sign3.type == sign.type)
        {
            sign3sprite.enabled = false;
            sign3 = null;
        }   
    }
}
