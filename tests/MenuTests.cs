/*
 * Exercises the main menu through Play. Without a saved nickname the game opens New Game, where
 * the hood, outfit and beard pickers swap meshes and Start saves only once a nickname is typed.
 * With saved prefs, the menu hero wears the saved clothes and turns with touch and tilt. The mode
 * picker steps through modes, saves the choice in current_gamemode and starts only playable modes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// This reads the shared mesh name of the part's SkinnedMeshRenderer, so the tests compare mesh
    /// names rather than objects.
    /// </summary>
    static string Mesh(string part) => Play.Obj(part).GetComponent<SkinnedMeshRenderer>().sharedMesh.name;

    [Fact]
    public void ANewPlayerCreatesAHero()
    {
        using Play play = new Play().Open("Main Menu");
        Assert.Equal("New Game", SceneManager.activeScene);
        Assert.Equal("hood-brown-mesh", Mesh("Hood"));

        // Two NextHood clicks go from brown to star and back to brown, so the hood choice wraps
        // after those two entries.
        play.Run("click NextHood");
        Assert.Equal("hood-star-mesh", Mesh("Hood"));
        Assert.Equal("hood-star-material", Play.Obj("Hood").GetComponent<SkinnedMeshRenderer>().material.name);
        play.Run("click NextHood");
        Assert.Equal("hood-brown-mesh", Mesh("Hood"));
        play.Run("click PreviousOutfit", "click PreviousBeard");
        Assert.Equal("outfit-archmage-mesh", Mesh("Outfit"));
        Assert.Equal("beard-long-mesh", Mesh("Beard"));

        // Start with no typed nickname stays in New Game and saves neither nickname nor
        // appearance.
        play.Run("click Start");
        Assert.Equal("New Game", SceneManager.activeScene);
        Assert.False(PlayerPrefs.HasKey("nickname") || PlayerPrefs.HasKey("HeroAppearance"));

        play.Run("type Nickname Merlin", "click Start");
        Assert.Equal("Main Menu", SceneManager.activeScene);
        Assert.Equal("Merlin", PlayerPrefs.GetString("nickname"));
        Assert.Equal("{\"hood\":\"hood-brown\",\"beard\":\"beard-long\",\"outfit\":\"outfit-archmage\"}", PlayerPrefs.GetString("HeroAppearance"));
    }

    [Fact]
    public void TheMenuHeroWearsTheSavedClothesAndTurns()
    {
        using Play play = new Play(("nickname", "Merlin"), ("HeroAppearance", "{\"hood\":\"hood-star\",\"beard\":\"beard-short\",\"outfit\":\"outfit-ranger\"}")).Open("Main Menu");
        Assert.Equal(("hood-star-mesh", "beard-short-mesh", "outfit-ranger-mesh"), (Mesh("Hood"), Mesh("Beard"), Mesh("Outfit")));

        Transform hero = Play.Obj("Hero").transform, orb = Play.Obj("Orb").transform, sphere = Play.Obj("Sphere").transform;
        float heroBefore = hero.eulerAngles.y, orbBefore = orb.eulerAngles.x;
        play.Run("touch 100,300 200,300 300,300 300,300");
        // Two moved frames of 100 pixels turn the hero 2 x 20 degrees, on top of its slow spin.
        Assert.InRange((heroBefore - hero.eulerAngles.y + 360) % 360, 40f, 42f);
        Assert.NotEqual(orbBefore, orb.eulerAngles.x);

        play.Run("tilt 1,0,0");
        // A tilt of 1,0,0 should leave the sphere at -5.82 degrees about z, which reads back as
        // 354.18, checked to two decimals.
        Assert.Equal(360f - 5.82f, sphere.eulerAngles.z, 2);
    }

    [Fact]
    public void TheMenuStepsOverModesAndStartsOnlyPlayableOnes()
    {
        using Play play = new Play(("nickname", "Merlin"), ("best_score_hellgate", 12)).Open("Main Menu");
        Assert.Equal(("Arcade", "0"), (Play.Text("ModeName"), Play.Text("BestScore")));
        play.Run("click PreviousMode");
        Assert.Equal("Adventure", Play.Text("ModeName"));
        // Adventure is not playable, so Play leaves the Main Menu scene open.
        play.Run("click Play");
        Assert.Equal("Main Menu", SceneManager.activeScene);
        play.Run("click NextMode", "click NextMode");
        Assert.Equal(("Hellgate", "12"), (Play.Text("ModeName"), Play.Text("BestScore")));
        // Hellgate is saved as mode 1, and reopening the menu below shows it selected again.
        Assert.Equal(1, PlayerPrefs.GetInt("current_gamemode"));

        play.Open("Main Menu");
        Assert.Equal("Hellgate", Play.Text("ModeName"));
        play.Run("click Play");
        Assert.Contains("test in IF", play.Log);
        // Starting Hellgate loads the Arcade scene and saves the mode as the gamemode string.
        Assert.Equal("Arcade", SceneManager.activeScene);
        Assert.Equal("hellgate", PlayerPrefs.GetString("gamemode"));

        play.Open("Main Menu");
        play.Run("click Store");
        Assert.Equal("Store", SceneManager.activeScene);
    }
}
