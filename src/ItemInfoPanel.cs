/*
 * Fills a store detail panel from one StoreItem and handles its buy, equip and slot actions. Buy
 * spends coins through gameStatusSystem, saves the item through itemsManager and calls SetItem
 * again so the panel reflects the change. EquipSlot places ITEM-type items into one of two slots
 * and writes both slots to gameStatusSystem.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemInfoPanel : MonoBehaviour
{
    public ItemsManager itemsManager;
    public GameStatusSystem gameStatusSystem;

    public Image iconImage;
    public TextMeshProUGUI titleText;

    public GameObject price;
    public TextMeshProUGUI priceText;
    public TextMeshProUGUI descriptionText;
    public TextMeshProUGUI amountText;

    public Button buyButton;
    public Button equipButton;

    public StoreItem storeItem;

    public ItemSlotManagerStore slot0;
    public ItemSlotManagerStore slot1;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetItem(StoreItem storeItem)
    {
        this.storeItem = storeItem;

        this.titleText.SetText(storeItem.title);

        this.descriptionText.SetText(storeItem.description);

        this.iconImage.sprite = storeItem.icon;

        // All optional controls are hidden first, so each branch below only turns on what applies.
        this.buyButton.gameObject.SetActive(false);
        this.equipButton.gameObject.SetActive(false);
        this.amountText.gameObject.SetActive(false);
        slot0.ActiveChoosable(false);
        slot1.ActiveChoosable(false);

        // Bought items show equip and hide the price; unbought items with a price above 0 show buy
        // and the price; anything else, such as a price of 0, shows neither button nor price.
        if (storeItem.bought)
        {
            this.equipButton.gameObject.SetActive(true);

            this.price.gameObject.SetActive(false);

           
        }else if(storeItem.price > 0)
        {
            this.buyButton.gameObject.SetActive(true);
            this.price.gameObject.SetActive(true);
            this.priceText.SetText(""+storeItem.price);
        }
        else
        {
            this.price.gameObject.SetActive(false);
        }

        if (storeItem.type == StoreItem.ITEM)
        {
            this.amountText.gameObject.SetActive(true);
            this.amountText.SetText(""+storeItem.amount);

            slot0.ActiveChoosable(true);
            slot1.ActiveChoosable(true);
        }
    }

    public void Buy()
    {
        print("test");

        // E.g. 50 coins and a price of 30 saves 20; with fewer coins than the price, nothing
        // changes.
        if(gameStatusSystem.LoadCoins() >= storeItem.price)
        {
            print("test1");
            gameStatusSystem.SaveCoins(gameStatusSystem.LoadCoins() - storeItem.price);

            // amount rises on each purchase, while only non-ITEM types become bought, so ITEM
            // types keep showing the buy button.
            storeItem.amount++;

            if (storeItem.type != StoreItem.ITEM)
            {
                storeItem.bought = true;
            }
            
            itemsManager.SaveInfo(storeItem);

            SetItem(storeItem);
            if (storeItem.type == StoreItem.ITEM)
            {
                slot0.SetStoreItem(slot0.item);
                slot1.SetStoreItem(slot1.item);
            }
        }


    }

    public void Equip()
    {
        if(storeItem.type == StoreItem.ITEM)
        {
            
        }
        else
        {
            storeItem.equiped = true;
        }
        
        itemsManager.SaveInfo(storeItem);

        SetItem(storeItem);
    }

    /// <summary>
    /// Places the shown item in slot 0 or 1 and empties the other slot if it held the same id, so
    /// one id never fills both. Any other number changes no slot but still writes both slots to
    /// gameStatusSystem.
    /// </summary>
    public void EquipSlot(int slotNumber)
    {
        switch (slotNumber)
        {
            case 0:
                

                slot0.SetStoreItem(storeItem);
                if ((slot1.item!=null) && (slot1.item.id == storeItem.id))
                {
                    slot1.SetStoreItem(null);
                }

                break;
            case 1:
                slot1.SetStoreItem(storeItem);
                if ((slot0.item!=null) && (slot0.item.id == storeItem.id))
                {
                    slot0.SetStoreItem(null);
                }


                break;
        }

        gameStatusSystem.SetSlot(0, slot0.item);
        gameStatusSystem.SetSlot(1, slot1.item);

    }



}
