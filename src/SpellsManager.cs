/*
 * Runs a spell shop screen that pages through the spells array and buys levels with coins.
 * SetSpell reads the owned level from the game status, fills the icon, title and description, and
 * marks each of the three level views as bought once the owned level reaches it. NextSpell and
 * PreviousSpell wrap currentIndex around the ends of the array, and BuySpell charges coins, stores
 * the new level and redraws through SetSpell.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
public class SpellsManager : MonoBehaviour
{
    public Spell[] spells;
    public int currentIndex;
    public SpellLevel spellLeveManager0, spellLeveManager1, spellLeveManager2;
    public Image icon;
    public TextMeshProUGUI title;
    public TextMeshProUGUI description;
    public GameStatusSystem gameStatusSystem;
    void Start()
    {
        SetSpell(0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetSpell(int index) {
        Spell spell = spells[index];
        // A negative level means nothing is owned; levels count cumulatively, so lvl 1 marks views
        // 0 and 1 as bought but not view 2.
        int lvl = gameStatusSystem.GetSpellLevel(spell.id);

        icon.sprite = spell.icon;
        title.SetText(spell.title);
        description.SetText(spell.description);

        spellLeveManager0.SetSpellLevel(lvl >= 0, spell.priceLevel0, spell.descriptionLevel0);
        spellLeveManager1.SetSpellLevel(lvl >= 1, spell.priceLevel1, spell.descriptionLevel1);
        spellLeveManager2.SetSpellLevel(lvl >= 2, spell.priceLevel2, spell.descriptionLevel2);
    }

    public void NextSpell() {
        currentIndex++;
        // Wraps forward: with 3 spells, index 2 becomes 3 and resets to 0.
        if (currentIndex >= spells.Length) {
            currentIndex = 0;
        }
        SetSpell(currentIndex);
    }

    public void PreviousSpell() {
        currentIndex--;
        // Wraps backward: index 0 becomes -1 and is set to the last index.
        if (currentIndex < 0) {
            currentIndex = spells.Length - 1;
        }
        SetSpell(currentIndex);
    }

    public void BuySpell(int level) {
        Spell spell = spells[currentIndex];
        int idLevel = gameStatusSystem.GetSpellLevel(spell.id);
        // Each case buys only when the owned level is below the requested one and the coins cover
        // that level's price; a spell at -1 bought at level 2 goes straight to 2 and is charged
        // only priceLevel2.
        switch(level) {
            case 0:
                if (idLevel < 0) {
                    if(gameStatusSystem.LoadCoins() >= spell.priceLevel0) {
                        gameStatusSystem.SaveCoins(gameStatusSystem.LoadCoins() - spell.priceLevel0);
                        gameStatusSystem.SetSpellLevel(spell.id, 0);
                    }
                }
                break;
            case 1:
                if (idLevel < 1) {
                    if(gameStatusSystem.LoadCoins() >= spell.priceLevel1) {
                        gameStatusSystem.SaveCoins(gameStatusSystem.LoadCoins() - spell.priceLevel1);
                        gameStatusSystem.SetSpellLevel(spell.id, 1);
                    }
                }
                break;
            case 2:
                if (idLevel < 2) {
                    if(gameStatusSystem.LoadCoins() >= spell.priceLevel2) {
                        gameStatusSystem.SaveCoins(gameStatusSystem.LoadCoins() - spell.priceLevel2);
                        gameStatusSystem.SetSpellLevel(spell.id, 2);
                    }
                }
                break;
        }
        // Redraws even when nothing was bought, so the views always match the stored level.
        SetSpell(currentIndex);
    }
 
}
