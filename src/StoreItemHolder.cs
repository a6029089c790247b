/*
 * Shows one store item in a cell. SetStoreItem keeps the item and calls Refresh, which toggles the
 * price badge, the amount label for items of the consumable ITEM type and the icon image. OpenItem
 * passes the kept item to the store manager's info panel and does nothing while no item is set.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class StoreItemHolder : MonoBehaviour
{
    public StoreItemsManager storeItemsManager;
    public TextMeshProUGUI coinsText;
    public GameObject coins;
    public TextMeshProUGUI amountText;
    public Image image;
    public StoreItem storeItem;

     public void OpenItem() {
        if(storeItem != null) {
            storeItemsManager.OpenItemInfoPanel(storeItem);    
        }
        
    }

    public void SetStoreItem(StoreItem storeItem) {
        this.storeItem = storeItem;
        Refresh();
    }

    /// <summary>
    /// Needs storeItem to be set first, since every branch reads it.
    /// </summary>
    public void Refresh() {
        if (storeItem.bought ) {
            coins.SetActive(false);
        } else {
            coins.SetActive(true);
            coinsText.SetText(string.Empty + storeItem.price);
        }

        // The amount label is only switched on here and never off, so for other types it keeps its
        // earlier visibility.
        if (storeItem.type == StoreItem.ITEM) {
            amountText.gameObject.SetActive(true);
            amountText.SetText(string.Empty + storeItem.amount);
        } 

        if (storeItem.icon != null) {
            image.gameObject.SetActive(true);
            image.sprite = storeItem.icon;
        } else {
            image.gameObject.SetActive(false);
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
