/*
 * Runs an in-game slot button that spends one unit of a consumable StoreItem per click. Start
 * wires the Button's click to UseItem and shows the slot's preset item. SetStoreItem redraws the
 * icon and count and reloads the item's saved state through itemsManager. UseItem picks a
 * gameManager effect by item id, then decrements and saves the amount.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemSlotManager : MonoBehaviour
{
    public GameManager gameManager;
    public ItemsManager itemsManager;

    static  Dictionary<string,int> cc;

    public StoreItem item;
    public TextMeshProUGUI countText;

    public Image imagePlaceHolder;

    public Image overlayActive;

    private Button button;

    // Start is called before the first frame update
    void Start()
    {
        this.button = gameObject.GetComponent<Button>();

        this.button.onClick.AddListener(() => onClick());

        SetStoreItem(item);
    }

    public void ActiveChoosable(bool active)
    {
        this.overlayActive.gameObject.SetActive(active);
        this.gameObject.GetComponent<Button>().interactable = active;
    }

    public void SetStoreItem(StoreItem item)
    {
        

        if(item != null)
        {
            this.item = item;
            imagePlaceHolder.gameObject.SetActive(true);
            this.countText.SetText("" + item.amount) ;

            imagePlaceHolder.sprite = item.icon;

            if (item != null)
            {
                itemsManager.LoadInfo(item);
            }

        }
        else
        {
            this.item = item;
            imagePlaceHolder.gameObject.SetActive(false);

            
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void UseItem()
    {
        // Empty slots and zero amounts do nothing. Ids other than the two listed still lose a unit
        // and are saved without triggering an effect; e.g. amount 3 becomes 2, which is shown and
        // persisted.
        if (item != null && item.amount > 0)
        {
            switch (item.id)
            {
                case "item-manna-regeneration":

                    gameManager.useMannaRegeneration();

                    break;


                case "item-firewall":

                    gameManager.useFirewall();

                    break;
            }

            item.amount = item.amount - 1;

            countText.SetText("" + item.amount);

            itemsManager.SaveInfo(item);

            if (item.amount == 0)
            {

            }
        }
        

    }


    public void onClick()
    {
        UseItem();
    }
}
