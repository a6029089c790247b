/*
 * Shows a StoreItem's icon and count in a store-side slot that ItemInfoPanel can toggle choosable.
 * Start loads the preset item's saved state before displaying it. SetStoreItem itself does no
 * loading, so the count comes from the item object as passed, and null hides the icon.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ItemSlotManagerStore : MonoBehaviour
{
    public ItemsManager itemsManager;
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

        if (item != null)
        {
            itemsManager.LoadInfo(item);
        }

        SetStoreItem(item);
    }

    /// <summary>
    /// The overlay and the Button's interactable flag are switched together, so a slot is clickable
    /// only while highlighted.
    /// </summary>
    public void ActiveChoosable(bool active)
    {
        this.overlayActive.gameObject.SetActive(active);
        this.gameObject.GetComponent<Button>().interactable = active;
    }

    public void SetStoreItem(StoreItem item)
    {

        if (item != null)
        {
            this.item = item;
            imagePlaceHolder.gameObject.SetActive(true);
            this.countText.SetText("" + item.amount);

            imagePlaceHolder.sprite = item.icon;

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
    public void onClick()
    {
        print("CLICK");
    }


}
