/*
 * Copies the sprites of two signs into two renderers and shows both. Removing a sign hides
 * whichever renderer holds that exact sign, matched by reference.
 */
using UnityEngine;

public class Sign2Holder : MonoBehaviour
{
    public Sign_TOG sign1, sign2;
    public SpriteRenderer sign1sprite, sign2sprite;

    public void AddSign(Sign_TOG sign1, Sign_TOG sign2)
    {
        sign1sprite.sprite = sign1.GetComponent<SpriteRenderer>().sprite;
        sign2sprite.sprite = sign2.GetComponent<SpriteRenderer>().sprite;
        sign1sprite.gameObject.SetActive(true);
        sign2sprite.gameObject.SetActive(true);

        this.sign1 = sign1;
        this.sign2 = sign2;
    }

    public void removeSign(Sign_TOG sign)
    {
        // Both checks run, so a sign placed in both slots hides both.
        if (sign1 == sign)
            sign1sprite.gameObject.SetActive(false);
        if (sign2 == sign)
            sign2sprite.gameObject.SetActive(false);
    }
}
