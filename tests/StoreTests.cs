/*
 * Drives the Store scene with seeded coins. The tests buy a consumable and place it in a quick
 * slot, buy and equip an outfit, get refused a purchase, buy spell levels above the saved one, and
 * get coins only for finished rewarded ads. Each step checks on-screen texts and sprites and the
 * JSON or ints saved in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class StoreTests
{
    /// <summary>
    /// The sprite lookup is null-safe, so an Image with no sprite gives null.
    /// </summary>
    static string Sprite(string name) => Play.Obj(name).GetComponent<UnityEngine.UI.Image>().sprite?.name;

    [Fact]
    public void ItemsAreBoughtEquippedAndPutInQuickSlots()
    {
        using Play play = new Play(("coins", 1000)).Open("Store");
        Assert.Equal(("200", "0"), (Play.Text("Outfit1PriceText"), Play.Text("Item1Amount")));
        Assert.False(Play.Shown("Outfit1Amount"));
        Assert.Equal("outfit-apprentice-icon", Sprite("Outfit1Icon"));

        play.Run("click Item1");
        Assert.Equal(("Manna Regeneration", "Refills both spells at once.", "100", "0"),
            (Play.Text("InfoTitle"), Play.Text("InfoDescription"), Play.Text("InfoPriceText"), Play.Text("InfoAmount")));
        Assert.True(Play.Shown("Buy") && !Play.Shown("Equip"));
        // Slot0 is clicked first, yet only slot_1 holds the item afterwards and slot_0 is saved as
        // an empty string.
        play.Run("click Buy", "click Slot0", "click Slot1");
        Assert.Equal(("900", "1", "1"), (Play.Text("Coins"), Play.Text("InfoAmount"), Play.Text("Item1Amount")));
        Assert.Equal(("1", "item-manna-regeneration-icon"), (Play.Text("Slot1Count"), Sprite("Slot1Icon")));
        Assert.False(Play.Shown("Slot0Icon"));
        Assert.Equal("{\"slot_0\":\"\",\"slot_1\":\"item-manna-regeneration\"}", PlayerPrefs.GetString("slots"));

        // With the outfit selected, Slot0 leaves the slots unchanged, and Buy takes 200 of the 900
        // coins, leaving 700.
        play.Run("click Close", "click Item1", "click Outfit1", "click Slot0", "click Buy");
        Assert.Equal("{\"slot_0\":\"\",\"slot_1\":\"item-manna-regeneration\"}", PlayerPrefs.GetString("slots"));
        Assert.Equal("700", Play.Text("Coins"));
        Assert.False(Play.Shown("Outfit1Price") || Play.Shown("InfoPrice") || Play.Shown("Buy"));
        play.Run("click Equip");
        Assert.Contains("{\"id\":\"outfit-apprentice\",\"bought\":true,\"equiped\":true,\"amount\":1}", PlayerPrefs.GetString("StoreItems"));

        // Buying Outfit3 with 700 coins is refused: the coins stay, Buy stays shown and nothing is
        // saved for it.
        play.Run("click Close", "click Outfit3", "click Buy");
        Assert.Equal("700", Play.Text("Coins"));
        Assert.True(Play.Shown("Buy"));
        Assert.DoesNotContain("outfit-archmage", PlayerPrefs.GetString("StoreItems"));

        // The Arcade scene reads the same saved slots, so the count and empty slot carry over.
        play.Open("Arcade");
        Assert.Equal("1", Play.Text("Slot1Count"));
        Assert.False(Play.Shown("Slot0Icon"));
    }

    [Fact]
    public void SpellLevelsAreBoughtAboveTheSavedOne()
    {
        using Play play = new Play(("coins", 700), ("spell-ulti", 0)).Open("Store");
        Assert.Equal(("Slow Motion", "300", "1.5 seconds of slow time", "buy-icon"),
            (Play.Text("SpellTitle"), Play.Text("Level0Price"), Play.Text("Level0Description"), Sprite("BuyLevel0")));
        play.Run("click PreviousSpell");
        Assert.Equal(("Ulti", "bought-icon", "buy-icon"), (Play.Text("SpellTitle"), Sprite("BuyLevel0"), Sprite("BuyLevel1")));
        play.Run("click NextSpell");
        Assert.Equal("Slow Motion", Play.Text("SpellTitle"));

        // Level 1 costs 600 of the 700 coins, leaves 100, saves 1 and marks levels 0 and 1 bought.
        // Later clicks on level 0 or 2 change neither coins nor the saved level.
        play.Run("click BuyLevel1");
        Assert.Equal(("100", 1), (Play.Text("Coins"), PlayerPrefs.GetInt("spell-slowmotion")));
        Assert.Equal(("bought-icon", "bought-icon", "buy-icon"), (Sprite("BuyLevel0"), Sprite("BuyLevel1"), Sprite("BuyLevel2")));
        play.Run("click BuyLevel0", "click BuyLevel2");
        Assert.Equal(("100", 1), (Play.Text("Coins"), PlayerPrefs.GetInt("spell-slowmotion")));
    }

    [Fact]
    public void AFinishedRewardedAdPaysAThousandCoins()
    {
        using Play play = new Play(("coins", 5)).Open("Store");
        play.Run("click WatchAd");
        Assert.Equal(("1005", 1005), (Play.Text("Coins"), PlayerPrefs.GetInt("coins")));
        // Skipped and Failed pay nothing. The next Play resets nextResult to Finished.
        Advertisement.nextResult = ShowResult.Skipped;
        play.Run("click WatchAd");
        Advertisement.nextResult = ShowResult.Failed;
        play.Run("click WatchAd");
        Assert.Equal(("1005", 1005), (Play.Text("Coins"), PlayerPrefs.GetInt("coins")));
    }

    [Fact]
    public void TheStoreShowsTheSavedCoins()
    {
        // The first game is disposed before the second Play starts, so its scene is unloaded and
        // its prefs file deleted.
        using (Play fresh = new Play().Open("Store"))
            Assert.Equal("0", Play.Text("Coins"));
        using Play play = new Play(("coins", 42), ("nickname", "Merlin")).Open("Store");
        Assert.Equal("42", Play.Text("Coins"));
        play.Run("click Back");
        Assert.Equal("Main Menu", SceneManager.activeScene);
    }
}
