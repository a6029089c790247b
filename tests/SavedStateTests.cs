/*
 * Checks ItemsManager and GameStatusSystem persistence directly. Values saved in one Store load
 * are read back after the scene is reopened, through new instances.
 */
using Xunit;

/// <summary>The rules the saved state rests on, through the game's own classes in a scene.</summary>
public class SavedStateTests
{
    [Fact]
    public void ItemsManagerSavesAnItemAndAFreshOneLoadsItBack()
    {
        using Play play = new Play().Open("Store");
        StoreItem hood = Play.Find<ItemsManager>().GetItemById("hood-star");
        (hood.bought, hood.equiped, hood.amount) = (true, true, 3);
        Play.Find<ItemsManager>().SaveInfo(hood);

        play.Open("Store");
        StoreItem loaded = Play.Find<ItemsManager>().GetItemById("hood-star");
        // NotSame shows that the values come from saved prefs, not from the earlier object.
        Assert.NotSame(hood, loaded);
        Assert.Equal((true, true, 3), (loaded.bought, loaded.equiped, loaded.amount));
        Assert.False(Play.Find<ItemsManager>().GetItemById("hood-brown").bought);
    }

    [Fact]
    public void SlotsSpellsAndCoinsKeepTheirSavedValues()
    {
        using Play play = new Play().Open("Store");
        GameStatusSystem gss = Play.Find<GameStatusSystem>();
        // An unset slot reads null, but a slot set to null reads back as an empty string, also
        // after reload. An unset spell level reads -1, and 0 is a real saved level.
        Assert.Null(gss.GetSlot(0));
        gss.SetSlot(0, null);
        Assert.Equal(string.Empty, gss.GetSlot(0));
        Assert.Equal(-1, gss.GetSpellLevel("spell-ulti"));
        gss.SetSpellLevel("spell-ulti", 0);
        Assert.Equal(0, gss.GetSpellLevel("spell-ulti"));
        Assert.Equal(0, gss.LoadCoins());
        gss.SaveCoins(25);

        play.Open("Store");
        Assert.Equal(string.Empty, Play.Find<GameStatusSystem>().GetSlot(0));
        Assert.Equal(25, Play.Find<GameStatusSystem>().LoadCoins());
    }
}
