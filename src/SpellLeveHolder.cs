/*
 * Displays one purchasable spell level: SetSpellLevel swaps the button image between the bought
 * and buy sprites, then writes the price and description texts.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SpellLeveHolder : MonoBehaviour
{
    public TextMeshProUGUI price;
    public TextMeshProUGUI description;
    public Image button;

    public Sprite buyIcon;

    public Sprite boughtIcon;
   

    public void SetSpellLevel(bool isBought, int price, string description) {
        if (isBought) {
            button.sprite = boughtIcon;
        }   else {
            button.sprite = buyIcon;
        }
        // Concatenating with an empty string turns the int into text, so 150 becomes "150".
        this.price.SetText(string.Empty + price);
        this.description.SetText(description);
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
