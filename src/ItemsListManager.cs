using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Groups every item list under this object so one call can redraw them all.
/// </summary>
public class ItemsListManager : MonoBehaviour
{
    public StoreItemsManager[] lists;

    // Start is called before the first frame update
    void Start()
    {
        // Lists are found at Start, so lists added later are not refreshed.
        lists = GetComponentsInChildren<StoreItemsManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Refresh()
    {
        foreach(StoreItemsManager list in lists)
        {
            list.Refresh();
        }
    }
}
