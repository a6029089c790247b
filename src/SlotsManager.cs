/*
 * Shows the two saved slots: on Start and on each Refresh call, it reads each slot id from the
 * game status, looks that id up among the items and hands the result to the matching slot view.
 */
using UnityEngine;
using TMPro;
public class SlotsManager : MonoBehaviour
{
    public ItemSlotManager slot0, slot1;
    public GameStatusSystem gameStatusSystem;
    public ItemsManager itemsManager;

    void Start()
    {
        Refresh();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Slot index 0 feeds slot0 and index 1 feeds slot1, always in that order.
    /// </summary>
    public void Refresh() {
        string slotId = gameStatusSystem.GetSlot(0);
        StoreItem item = itemsManager.GetItemById(slotId);
        slot0.SetStoreItem(item);

        slotId = gameStatusSystem.GetSlot(1);
        item = itemsManager.GetItemById(slotId);
        slot1.SetStoreItem(item);
    }
}
