using UnityEngine;

/// <summary>
/// Data for one store entry. Type holds one of the constants below, compared by string value.
/// </summary>
public class StoreItem : MonoBehaviour
{
    public string id;
    public string type;
    public string title;
    public string description;
    public int price;
    /// <summary>
    /// Bought hides the price in store holders. Amount is shown only for the item type.
    /// </summary>
    public bool bought;
    public bool equiped;
    public int amount;
    public Sprite icon;
    public Mesh meshModel;
    public Material material;
    public static string OUTFIT = "outfit";
    public static string BEARD = "beard";
    public static string HOOD = "hood";
    public static string SCARF = "scarf";
    public static string RUNE = "rune";
    public static string ITEM = "item";
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
