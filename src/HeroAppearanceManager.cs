/*
 * Sorts the store items into outfit, beard and hood lists, then dresses the hero from a JSON
 * object kept in PlayerPrefs under the HeroAppearance key. When nothing is saved, it uses the
 * first item of each list instead. The JSON maps an item type to the chosen item id. SetStoreItem
 * writes one entry and saves at once, and the getters read it back through the items manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAppearanceManager : MonoBehaviour
{
    public ItemsManager itemsManager;
    public HeroAppearance HeroAppearance;

    /// <summary>
    /// Created in Start, so SetStoreItem and the getters depend on Start having run first.
    /// </summary>
    JSONObject heroAppearanceJSON;

    public List<StoreItem> outfitList = new List<StoreItem>();
    public List<StoreItem> beardList = new List<StoreItem>();
    public List<StoreItem> hoodList = new List<StoreItem>();

    // Use this for initialization
    void Start()
    {
        foreach (StoreItem item in itemsManager.storeItems)
        {
            if (item.type == StoreItem.OUTFIT)
            {
                outfitList.Add(item);
            }
            else if (item.type == StoreItem.BEARD)
            {
                beardList.Add(item);
            }
            else if (item.type == StoreItem.HOOD)
            {
                hoodList.Add(item);
            }
        }
        string json = PlayerPrefs.GetString("HeroAppearance");
        print("JSON=" + json);
        if (json != null && json != string.Empty)
        {
            heroAppearanceJSON = new JSONObject(json);
            HeroAppearance.SetHood(GetStoreItemByType(StoreItem.HOOD));
            HeroAppearance.SetBeard(GetStoreItemByType(StoreItem.BEARD));
            HeroAppearance.SetOutfit(GetStoreItemByType(StoreItem.OUTFIT));
        }
        else
        {
            heroAppearanceJSON = new JSONObject();
            HeroAppearance.SetHood(hoodList[0].meshModel, hoodList[0].material);
            HeroAppearance.SetBeard(beardList[0].meshModel, beardList[0].material);
            HeroAppearance.SetOutfit(outfitList[0].meshModel, outfitList[0].material);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Save()
    {
        PlayerPrefs.SetString("HeroAppearance", heroAppearanceJSON.ToString());
        PlayerPrefs.Save();
    }

    public void SetStoreItem(StoreItem item)
    {
        // Overwrites any earlier choice of the same type, so each type holds one id.
        heroAppearanceJSON.SetField(item.type, item.id);
        Save();
    }

    public StoreItem GetStoreItemByType(string type)
    {
        return itemsManager.GetItemById(GetStoreItemIDByType(type));
    }

    public string GetStoreItemIDByType(string type)
    {
        if (heroAppearanceJSON.HasField(type))
        {
            // Returns the stored id string for the type, or null when that type was never set.
            return heroAppearanceJSON.GetField(type).str;
        }
        else
        {
            return null;
        }
    }
}
