/*
 * Holds inspector-set data for one spell: its id, title, icon and description, plus a description
 * and coin price for each of levels 0 to 2.
 */
using UnityEngine;
using TMPro;

public class Spell : MonoBehaviour
{
    /// <summary>
    /// Key under which the game status reads and stores the owned level of this spell.
    /// </summary>
    public string id;
    public string title;
    public Sprite icon;
    public string description;

    public string descriptionLevel0;
    public int priceLevel0;

    public string descriptionLevel1;
    public int priceLevel1;

    public string descriptionLevel2;
    public int priceLevel2;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
