/*
 * Fills the two store slot views the same way: on Start and on each Refresh, each saved slot id is
 * read from the game status, looked up among the items and passed to its slot view.
 */
using UnityEngine;
using TMPro;

public class SlotsStoreManager : MonoBehaviour
{
    public ItemSlotManagerStore slot0, slot1;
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

    public void Refresh() {
        string slotId = gameStatusSystem.GetSlot(0);
        // The raw slot id is logged to the console before the lookup.
        print("slot0= " + slotId);
        StoreItem item = itemsManager.GetItemById(slotId);
        slot0.SetStoreItem(item);

        slotId = gameStatusSystem.GetSlot(1);
        print("slot1= " + slotId);
        item = itemsManager.GetItemById(slotId);
        slot1.SetStoreItem(item);
    }
}
