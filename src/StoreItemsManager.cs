/*
 * Fills a fixed set of holders with the items of one type from the items manager and opens the
 * info panel for an item picked in a holder.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class StoreItemsManager : MonoBehaviour
{
    public ItemsManager itemsManager;
    public StoreItemHolder[] storeItemHolders;
     public string type = string.Empty;
     public string title = string.Empty;
     public TextMeshProUGUI titleText;
     public ItemInfoPanel itemInfoPanel;

     public void Refresh() {
        // Items go to holders in list order; items beyond the holder count are skipped, and
        // holders beyond the item count keep whatever they showed before.
        ArrayList items = itemsManager.GetAllByType(type);
        int i = 0;
        foreach(StoreItem storeItem in items) {
            if(i < storeItemHolders.Length) {
                storeItemHolders[i++].SetStoreItem(storeItem);
            }
        }
     }

    void Start()
    {   
        Refresh();
        titleText.SetText(title);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenItemInfoPanel(StoreItem storeItem) {
        itemInfoPanel.gameObject.SetActive(true);
        itemInfoPanel.SetItem(storeItem);
    }
}
