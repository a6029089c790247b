/*
 * Shows one sign's sprite in its own renderer and hides that renderer again when the same sign is
 * removed.
 */
using UnityEngine;

public class Sign1Holder : MonoBehaviour
{
    public Sign_TOG sign1;
    public SpriteRenderer sign1sprite;

    public void AddSign(Sign_TOG sign)
    {
        sign1sprite.sprite = sign.GetComponent<SpriteRenderer>().sprite;
        sign1sprite.gameObject.SetActive(true);

        this.sign1 = sign;
    }

    public void removeSign(Sign_TOG sign)
    {
        if (sign1 == sign)
            sign1sprite.gameObject.SetActive(false);
    }
}
