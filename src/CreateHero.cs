/*
 * Drives a hero customization screen. Each Next/Previous method steps one wrapping index through a
 * list held by the appearance manager and applies that item's mesh and material to the preview
 * model. StartGame saves the entered nickname, passes the three currently shown items to the
 * manager's SetStoreItem and then loads the main menu scene. The three indexes start at zero and
 * are shared between the cycling methods and StartGame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CreateHero : MonoBehaviour
{
    public HeroAppearanceManager ham;
    public Leaderboard leaderboard;

    public int outfitIndex = 0;
    public int beardIndex = 0;
    public int hoodIndex = 0;

    public InputField nickInputField;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void StartGame() {
        // Nothing happens while the nickname field is empty, so the player stays on this screen.
        if(nickInputField.text != null && nickInputField.text != string.Empty)
        {
            PlayerPrefs.SetString("nickname", nickInputField.text);

            // Items are passed in hood, beard, outfit order, using whichever entry each index was
            // last left on.
            ham.SetStoreItem(ham.hoodList[hoodIndex]);
            ham.SetStoreItem(ham.beardList[beardIndex]);
            ham.SetStoreItem(ham.outfitList[outfitIndex]);

            SceneManager.LoadScene("Main Menu");
        }   
    }

    public void SetNextHood() {
        hoodIndex++;
        // Stepping past the end wraps to the first item; for example, with 4 hoods, index 3 steps
        // to 0.
        if (hoodIndex >= ham.hoodList.Count)
            hoodIndex = 0;

        StoreItem storeItem = ham.hoodList[hoodIndex];
        ham.HeroAppearance.SetHood(storeItem.meshModel, storeItem.material);
    }

    public void SetPreviousHood() {
        hoodIndex--;
        // Stepping back from 0 wraps to the last item.
        if (hoodIndex < 0)
            hoodIndex = ham.hoodList.Count - 1;

        StoreItem storeItem = ham.hoodList[hoodIndex];
        ham.HeroAppearance.SetHood(storeItem.meshModel, storeItem.material);
    }

    public void SetNextOutfit()
    {
        outfitIndex++;
        if (outfitIndex >= ham.outfitList.Count)
            outfitIndex = 0;

        StoreItem storeItem = ham.outfitList[outfitIndex];
        ham.HeroAppearance.SetOutfit(storeItem.meshModel, storeItem.material);
    }

    public void SetPreviousOutfit() {
        outfitIndex--;
        if (outfitIndex < 0)
            outfitIndex = ham.outfitList.Count - 1;

        StoreItem storeItem = ham.outfitList[outfitIndex];
        ham.HeroAppearance.SetOutfit(storeItem.meshModel, storeItem.material);
    }

    public void SetNextBeard() {
        beardIndex++;
        if (beardIndex >= ham.beardList.Count)
            beardIndex = 0;

        StoreItem storeItem = ham.beardList[beardIndex];
        ham.HeroAppearance.SetBeard(storeItem.meshModel, storeItem.material);
    }

    public void SetPreviousBeard() {
        beardIndex--;
        if (beardIndex < 0)
            beardIndex = ham.beardList.Count - 1;

        StoreItem storeItem = ham.beardList[beardIndex];
        ham.HeroAppearance.SetBeard(storeItem.meshModel, storeItem.material);
    }
}
