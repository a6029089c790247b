/*
 * Persists player progress in PlayerPrefs: equipment and slot assignments as JSON objects keyed by
 * name, spell levels as integers keyed by spell id, plus the coin total and game count. Start
 * calls Init, which parses each stored JSON string or begins an empty object. GetSlot reruns Init
 * if any object is still null, so it also works when called before Start. Each setter updates the
 * in-memory object and then writes the whole JSON string back and saves it. Changes to the coin
 * total refresh the optional coins label.
 */
using UnityEngine;
using TMPro;

public class GameStatusSystem : MonoBehaviour
{
    private JSONObject equipmentJSON;
    private JSONObject slotsJSON;
    private JSONObject spellsJSON;

    public TextMeshProUGUI coinsText;

    public static string COINS = "coins";
    public static string GAME_NUMBER = "game_number";

    /* 
    Equipment example
    { 
        "head" : [$ITEM_ID],
        "weapon" : [($ITEM_ID)...],
    }
    */

    /*
    Slots example
    {
        "slot_0": [$ITEM_ID],
        "slot_1": [$ITEM_ID],
        "slot_2": [$ITEM_ID],
        "slot_3": [$ITEM_ID],
        "slot_4": [$ITEM_ID],
    }
    */

    void Init()
    {
        string equipmentStr = PlayerPrefs.GetString("equipment");
        // An unset key reads as an empty string, so a first run gets an empty object instead of
        // trying to parse nothing.
        if (equipmentStr != null && equipmentStr != string.Empty)
            equipmentJSON = new JSONObject(equipmentStr);
        else
            equipmentJSON = new JSONObject(JSONObject.Type.OBJECT);

        string slotsStr = PlayerPrefs.GetString("slots");
        if (slotsStr != null && slotsStr != string.Empty)
            slotsJSON = new JSONObject(slotsStr);
        else
            slotsJSON = new JSONObject(JSONObject.Type.OBJECT);

        string spellsStr = PlayerPrefs.GetString("spells");
        if (spellsStr != null && spellsStr != string.Empty)
            spellsJSON = new JSONObject(spellsStr);
        else
            spellsJSON = new JSONObject(JSONObject.Type.OBJECT);
    }

    // Start is called before the first frame update 
    void Start()
    {
        Init();
        if(equipmentJSON == null || slotsJSON == null || spellsJSON == null)
            Init();

        if (coinsText != null)
            coinsText.SetText("" + LoadCoins());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetEquipment(string type, StoreItem storeItem){
    
        // Overwrites an existing field instead of adding a second one, so each type holds one item
        // id.
        if(equipmentJSON.HasField(type)){
            equipmentJSON.SetField(type, storeItem.id);
        }else{
            equipmentJSON.AddField(type, storeItem.id);
        }

        PlayerPrefs.SetString("equipment", equipmentJSON.ToString());
        PlayerPrefs.Save();
    }

    public void SetSlot(int slotNumber, StoreItem storeItem){

        if (slotsJSON.HasField("slot_" + slotNumber))
        {
            // A null item clears the slot by storing an empty string.
            if (storeItem == null)
                slotsJSON.SetField("slot_" + slotNumber, string.Empty);
            else
                slotsJSON.SetField("slot_" + slotNumber, storeItem.id);
        }
        else {
            if (storeItem == null)
                slotsJSON.AddField("slot_" + slotNumber, string.Empty);
            else
                slotsJSON.AddField("slot_" + slotNumber, storeItem.id);
        }

        print(slotsJSON.ToString());

        PlayerPrefs.SetString("slots", slotsJSON.ToString());
        PlayerPrefs.Save();
    }

    public int GetSpellLevel(string spellId){
        // Returns -1 for a spell that was never saved, which keeps it distinct from a saved level
        // of 0.
        if(PlayerPrefs.HasKey(spellId))
            return PlayerPrefs.GetInt(spellId); 
        return -1;
    }

    public void SetSpellLevel(string spellId, int level){
        PlayerPrefs.SetInt(spellId, level);
        PlayerPrefs.Save();
    }

    public string GetSlot(int slotNumber){
        print("get slot " + slotNumber);
        if(equipmentJSON == null || slotsJSON == null || spellsJSON == null)
            Init();
    
        // Returns null only when the slot key was never written; a cleared slot returns an empty
        // string.
        if(slotsJSON.HasField("slot_" + slotNumber))
            return slotsJSON["slot_" + slotNumber].str;

        return null;
    }

    public void SaveCoins(int amount){
        PlayerPrefs.SetInt(COINS, amount);
        PlayerPrefs.Save();

        if (coinsText != null)
            coinsText.SetText("" + LoadCoins());
    }

    public int LoadCoins(){
        if(PlayerPrefs.HasKey(COINS))
            return PlayerPrefs.GetInt(COINS);

        return 0;
    }

    public int GetGameNumber() {
        if (PlayerPrefs.HasKey(GAME_NUMBER))
            return PlayerPrefs.GetInt(GAME_NUMBER);

        return 0;
    }

    public void IncrementGameNumber() {
        // Reads the current count, which is 0 when unset, and stores one more; for example, the
        // first call stores 1.
        PlayerPrefs.SetInt(GAME_NUMBER, GetGameNumber() + 1);
    }
}
