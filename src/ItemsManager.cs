/*
 * Persists per-item store state (bought, equiped, amount) as one JSON array under the PlayerPrefs
 * key "StoreItems", matched to the storeItems catalog by id. Init parses that string into
 * storeItemsJSONArray or starts an empty array, and the lookup and load methods call it first if
 * it has not run. LoadInfo copies saved fields onto a StoreItem, and SaveInfo updates or appends
 * its entry and rewrites the whole string.
 */
using System.Collections;
using UnityEngine;

public class ItemsManager : MonoBehaviour
{
    public StoreItem[] storeItems;

    private JSONObject storeItemsJSONArray;

    // Start is called before the first frame update
    void Start()
    {
        // If a lazy Init already ran, Start skips LoadInfoAll as well.
        if (storeItemsJSONArray == null)
        {
            Init();

            LoadInfoAll();
        }
    }

    private void Init()
    {
        string storeItemsStr = PlayerPrefs.GetString("StoreItems");

        // A missing key makes GetString return an empty string, which starts a fresh empty array.
        if ((storeItemsStr == null) || (storeItemsStr == string.Empty))
        {
            storeItemsJSONArray = new JSONObject(JSONObject.Type.ARRAY);
        }
        else
        {
            storeItemsJSONArray = new JSONObject(storeItemsStr);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public ArrayList GetAllByType(string type)
    {
        ArrayList storeItemArray = new ArrayList();
        

        if (storeItemsJSONArray == null)
        {
            Init();

        }

        for (int i = 0; i < storeItems.Length; i++)
        {
            if (storeItems[i].type == type)
            {
                LoadInfo(storeItems[i]);

                storeItemArray.Add(storeItems[i]);
            }
        }

        return storeItemArray;

    }

    public StoreItem GetItemById(string id)
    {
        if (storeItemsJSONArray == null)
        {
            Init();

        }

        for(int i = 0; i < storeItems.Length; i++)
        {
            if (storeItems[i].id == id)
            {
                LoadInfo(storeItems[i]);

                return storeItems[i];
            }
        }

        return null;
    }

    public void LoadInfoAll()
    {
        foreach (StoreItem storeItem in storeItems)
        {

            LoadInfo(storeItem);
        }


    }

    public void LoadInfo(StoreItem storeItem)
    {
        if (storeItemsJSONArray == null)
        {
            Init();

        }

        // The scan does not stop at a match, so a duplicated id leaves the last entry's values;
        // items without an entry keep their current fields.
        for (int i = 0; i < storeItemsJSONArray.Count; i++)
        {
            if (storeItemsJSONArray[i]["id"].str == storeItem.id)
            {
                storeItem.bought = storeItemsJSONArray[i]["bought"].b;

                storeItem.equiped = storeItemsJSONArray[i]["equiped"].b;

                storeItem.amount = (int)storeItemsJSONArray[i]["amount"].i;
            }
        }

    }

    public void SaveInfo(StoreItem storeItem)
    {
        

        bool created = false;
        // storeItemsJSONArray is used here without the null check, so Init must have run first
        // through Start or a lazy call.
        for (int i = 0; i < storeItemsJSONArray.Count; i++)
        {
            

            if (storeItemsJSONArray[i]["id"].str == storeItem.id)
            {
                storeItemsJSONArray[i].SetField("bought", storeItem.bought);
                storeItemsJSONArray[i].SetField("equiped", storeItem.equiped);
                storeItemsJSONArray[i].SetField("amount", storeItem.amount);

                created = true;
            }
        }

        
        // An entry is appended only when no entry matched, e.g. on an item's first purchase.
        if (!created)
        {
            JSONObject jsonTmp = new JSONObject();
            jsonTmp.SetField("id", storeItem.id);
            jsonTmp.SetField("bought", storeItem.bought);
            jsonTmp.SetField("equiped", storeItem.equiped);
            jsonTmp.SetField("amount", storeItem.amount);

            storeItemsJSONArray.Add(jsonTmp);
        }


        // Each save serializes the full array, not just this item.
        Save();
    }

    private void GetStoreItem(JSONObject json)
    {
    }

    private void Save()
    {
        PlayerPrefs.SetString("StoreItems", storeItemsJSONArray.ToString());
        PlayerPrefs.Save();
    }

}
