/*
 * Holds one store entry's name and shows its price; SetItem stores the name and writes the integer
 * price as text into priceText.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemHolder : MonoBehaviour
{
    public string name;
    public GameObject overlayToBuy;
    public Text priceText;

    public void SetItem(string name,int price)
    {
        this.name = name;
        this.priceText.text = ""+price;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
