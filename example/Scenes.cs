// The scenes, built in code as the Unity scene files would hold them: each object the scripts look
// up, wired as their fields say. Art is a named blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GestureRecognizer;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code when the scene manager asks for it by name: helpers make objects and
/// UI, and the builders wire the scripts' fields and button listeners so typed commands can reach
/// them by object name.
/// </summary>
public static class Scenes
{
    /// <summary>The score server: the SCORES_URL setting, else the stand-in on this machine.</summary>
    public static string ScoresUrl => Environment.GetEnvironmentVariable("SCORES_URL") ?? "http://127.0.0.1:5080/";

    /// <summary>
    /// Resolves a file in the Data folder next to the running program; Arcade reads its gameplans
    /// and gesture library there while the scene is built, so a missing file throws during the
    /// load.
    /// </summary>
    public static string DataPath(string file) => Path.Combine(AppContext.BaseDirectory, "Data", file);

    public static void Register()
    {
        // These names are the ones Program's Open and the GoToScene calls below must use exactly,
        // such as "Main Menu" with its space.
        SceneManager.Register("New Game", NewGame);
        SceneManager.Register("Main Menu", MainMenu);
        SceneManager.Register("Arcade", Arcade);
        SceneManager.Register("Store", Store);
    }

    // Helpers: a 3D object, a UI object, a button, a text.
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // Set after parenting, so x, y and z are relative to the parent; a sign slot at y 0 under
        // the Signs holder sits 2.5 above the enemy.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Ui(string name, GameObject parent, bool active = true)
    {
        // The RectTransform marks the object as UI, which Show never prints a place for; active
        // false hides it from Show and from Find until something activates it.
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    static Button Btn(string name, GameObject parent, UnityAction onClick = null)
    {
        GameObject go = Ui(name, parent);
        // Every button gets an image sprite named after it, so Show lists it with a sprite
        // NAME-button; a button built without onClick gets no listener here.
        go.AddComponent<Image>().sprite = new Sprite(name + "-button");
        Button b = go.AddComponent<Button>();
        if (onClick != null) b.onClick.AddListener(onClick);
        return b;
    }

    static TextMeshProUGUI Tmp(string name, GameObject parent, string text = "")
    {
        TextMeshProUGUI t = Ui(name, parent).AddComponent<TextMeshProUGUI>();
        t.text = text;
        return t;
    }

    static Text Txt(string name, GameObject parent, string text = "")
    {
        Text t = Ui(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent, string sprite = null, bool active = true)
    {
        Image i = Ui(name, parent, active).AddComponent<Image>();
        if (sprite != null) i.sprite = new Sprite(sprite);
        return i;
    }

    /// <summary>
    /// Each scene builds its own canvas as the root for that scene's UI.
    /// </summary>
    static GameObject Canvas() => Ui("Canvas", null).AddComponent<Canvas>().gameObject;

    static Camera MainCamera(float x, float y, float z)
    {
        GameObject go = Obj("Main Camera", null, x, y, z);
        // Tagged so a lookup of the main camera by tag finds it.
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    /// <summary>The store's items, the same in every scene.</summary>
    static ItemsManager Items()
    {
        GameObject go = Obj("ItemsManager");
        ItemsManager manager = go.AddComponent<ItemsManager>();
        // Nine items: three outfits, two beards, two hoods and two consumables, matching the
        // holder counts of the store pages; every scene builds a fresh copy.
        var items = new (string id, string type, string title, string description, int price)[]
        {
            ("outfit-apprentice", StoreItem.OUTFIT, "Apprentice Robe", "A plain robe for a young wizard.", 200),
            ("outfit-ranger", StoreItem.OUTFIT, "Ranger Coat", "Green and warm, for long nights on the field.", 500),
            ("outfit-archmage", StoreItem.OUTFIT, "Archmage Robe", "Embroidered with silver runes.", 800),
            ("beard-short", StoreItem.BEARD, "Short Beard", "Neat and quick to dry.", 150),
            ("beard-long", StoreItem.BEARD, "Long Beard", "Grown over a hundred winters.", 400),
            ("hood-brown", StoreItem.HOOD, "Brown Hood", "Keeps the rain off.", 150),
            ("hood-star", StoreItem.HOOD, "Star Hood", "A tall hood strewn with stars.", 600),
            ("item-manna-regeneration", StoreItem.ITEM, "Manna Regeneration", "Refills both spells at once.", 100),
            ("item-firewall", StoreItem.ITEM, "Firewall", "A wall of fire that strips every sign from the enemies that cross it.", 150),
        };
        manager.storeItems = items.Select(i =>
        {
            // Each item is a child of the ItemsManager object, and storeItems keeps the order of
            // this list.
            StoreItem s = Obj(i.id, go).AddComponent<StoreItem>();
            (s.id, s.type, s.title, s.description, s.price) = i;
            s.icon = new Sprite(i.id + "-icon");
            // Only wearable types get a mesh and material for the hero; consumables carry just an
            // icon.
            if (i.type != StoreItem.ITEM)
            {
                s.meshModel = new Mesh(i.id + "-mesh");
                s.material = new Material(i.id + "-material");
            }
            return s;
        }).ToArray();
        return manager;
    }

    static HeroAppearance Hero(GameObject go)
    {
        HeroAppearance hero = go.AddComponent<HeroAppearance>();
        // One renderer per wearable slot, each a child of the hero, for the appearance script to
        // fill.
        hero.outfit = Obj("Outfit", go).AddComponent<SkinnedMeshRenderer>();
        hero.beard = Obj("Beard", go).AddComponent<SkinnedMeshRenderer>();
        hero.hood = Obj("Hood", go).AddComponent<SkinnedMeshRenderer>();
        return hero;
    }

    static HeroAppearanceManager HeroFromSave(ItemsManager items)
    {
        // The hero stands at z 2, four units in front of the camera these scenes place at z -2.
        GameObject hero = Obj("Hero", null, 0, 0, 2);
        hero.AddComponent<TouchHorizontalRotateObject1>();
        HeroAppearanceManager ham = Obj("HeroAppearanceManager").AddComponent<HeroAppearanceManager>();
        ham.itemsManager = items;
        ham.HeroAppearance = Hero(hero);
        return ham;
    }

    static Leaderboard Leaderboard()
    {
        Leaderboard board = Obj("Leaderboard").AddComponent<Leaderboard>();
        // Each URL is ScoresUrl with a script name and a trailing question mark joined by plain
        // concatenation, so ScoresUrl needs its closing slash.
        board.addPlayerURL = ScoresUrl + "addplayer.php?";
        board.addScoreURL = ScoresUrl + "addscore.php?";
        board.highscoreURL = ScoresUrl + "getscores.php?";
        board.getplayerposition = ScoresUrl + "getplayerposition.php?";
        return board;
    }

    static void NewGame()
    {
        MainCamera(0, 1.5f, -2);
        ItemsManager items = Items();
        HeroAppearanceManager ham = HeroFromSave(items);
        // The editor buttons call CreateHero directly; their object names are what the click
        // command takes, and the field named Nickname is what type addresses.
        CreateHero create = Obj("CreateHero").AddComponent<CreateHero>();
        create.ham = ham;
        GameObject canvas = Canvas();
        create.nickInputField = Ui("Nickname", canvas).AddComponent<InputField>();
        Btn("PreviousHood", canvas, create.SetPreviousHood);
        Btn("NextHood", canvas, create.SetNextHood);
        Btn("PreviousBeard", canvas, create.SetPreviousBeard);
        Btn("NextBeard", canvas, create.SetNextBeard);
        Btn("PreviousOutfit", canvas, create.SetPreviousOutfit);
        Btn("NextOutfit", canvas, create.SetNextOutfit);
        Btn("Start", canvas, create.StartGame);
    }

    static void MainMenu()
    {
        MainCamera(0, 1.5f, -2);
        HeroFromSave(Items());
        Obj("Sphere", null, 0, 0, 6).AddComponent<SphereRotate>();
        Obj("Orb", null, 2, 1, 3).AddComponent<TouchRotateObject>();
        GameObject canvas = Canvas();
        MenuManager menu = Obj("MenuManager").AddComponent<MenuManager>();
        // Three modes, each a child of the menu object, with icon sprites from the lowercased
        // name, so Hellgate uses hellgate-icon and hellgate-icon-pressed.
        menu.gameModes = new[] { "Arcade", "Hellgate", "Adventure" }.Select(n =>
        {
            GameMode mode = Obj(n, menu.gameObject).AddComponent<GameMode>();
            mode.name = n;
            mode.iconNormal = new Sprite(n.ToLower() + "-icon");
            mode.iconPressed = new Sprite(n.ToLower() + "-icon-pressed");
            return mode;
        }).ToArray();
        menu.gameModeNameText = Tmp("ModeName", canvas);
        menu.hightScoreText = Tmp("BestScore", canvas);
        Btn("PreviousMode", canvas, menu.PreviousGameMode);
        // Only the Play button is handed to the menu; the arrow buttons just call its previous and
        // next methods.
        menu.gameModeButton = Btn("Play", canvas, menu.StartArcadeGame);
        Btn("NextMode", canvas, menu.NextGameMode);
        Btn("Store", canvas, () => menu.GoToScene("Store"));
        Image dim = Img("Dimlight", canvas);
        // The dimming image starts fully transparent, which Show reports as alpha 0.00.
        dim.color = new Color(0, 0, 0, 0);
        menu.dimlight = dim.gameObject.AddComponent<Dimlight>();

        Leaderboard board = Leaderboard();
        // The panel starts hidden: the Leaderboard button shows it and CloseBoard hides it, and
        // while hidden none of its rows or buttons can be found by name.
        GameObject panel = Ui("LeaderboardPanel", canvas, false);
        Btn("Leaderboard", canvas, () => panel.SetActive(true));
        LeaderboardTable table = panel.AddComponent<LeaderboardTable>();
        table.leaderboard = board;
        // The table cycles two boards in lowercase, arcade and hellgate, not the three menu modes.
        table.gamemodes = new[] { "arcade", "hellgate" };
        table.gameModeText = Txt("BoardMode", panel);
        table.posText = Txt("Position", panel);
        table.ptsText = Txt("MyPoints", panel);
        // Ten rows, Row1 to Row10, each with its own position, nickname and points texts.
        table.rows = Enumerable.Range(1, 10).Select(i =>
        {
            LeaderboardRow row = Ui("Row" + i, panel).AddComponent<LeaderboardRow>();
            row.posText = Txt("Row" + i + "Pos", row.gameObject);
            row.nickText = Txt("Row" + i + "Nick", row.gameObject);
            row.ptsText = Txt("Row" + i + "Points", row.gameObject);
            return row;
        }).ToArray();
        Btn("PreviousBoard", panel, table.previusGameMode);
        Btn("NextBoard", panel, table.nextGameMode);
        Btn("CloseBoard", panel, () => panel.SetActive(false));
    }

    static GameObject Sign(string type)
    {
        // The sign type names both the Sign_TOG type and the sprite, so "v" shows as sprite
        // v-sign.
        GameObject sign = Host.Prefab(type);
        sign.AddComponent<Sign_TOG>().type = type;
        sign.AddComponent<SpriteRenderer>().sprite = new Sprite(type + "-sign");
        return sign;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Host.Prefab(name);
        // Emission is switched on here so Show lists each effect as emitting.
        effect.AddComponent<ParticleSystem>().enableEmission = true;
        return effect;
    }

    static GameObject EnemyPrefab()
    {
        GameObject enemy = Host.Prefab("Enemy");
        enemy.tag = "Enemy";
        Enemy_TOG toggle = enemy.AddComponent<Enemy_TOG>();
        enemy.AddComponent<Walk>();
        enemy.AddComponent<CharacterController>();
        // Three sign slots sit left, centre and right at x -0.6, 0 and 0.6 under a holder 2.5
        // above the enemy; each slot's renderer is shared by its SignHolder and the SignsHolder,
        // and all three start without a sprite.
        GameObject holder = Obj("Signs", enemy, 0, 2.5f, 0);
        toggle.signsHolder = holder.AddComponent<SignsHolder>();
        SpriteRenderer Slot(string name, float x)
        {
            GameObject slot = Obj(name, holder, x, 0, 0);
            SpriteRenderer sprite = slot.AddComponent<SpriteRenderer>();
            slot.AddComponent<SignHolder>().sprite = sprite;
            return sprite;
        }
        toggle.signsHolder.sign1sprite = Slot("Sign1", -0.6f);
        toggle.signsHolder.sign2sprite = Slot("Sign2", 0);
        toggle.signsHolder.sign3sprite = Slot("Sign3", 0.6f);
        // An empty child handed to the toggle as its model holder.
        toggle.modelHolder = Obj("Model", enemy);
        return enemy;
    }

    static GameObject Model(string name)
    {
        GameObject model = Host.Prefab(name);
        model.AddComponent<Animation>();
        model.AddComponent<AnimationController>();
        return model;
    }

    static void Arcade()
    {
        // The camera at (0, 6, -8) gets a target object at (0, 0, 6) for CameraLook and a shake
        // component that the GameManager keeps.
        Camera camera = MainCamera(0, 6, -8);
        camera.gameObject.AddComponent<CameraShake>();
        camera.gameObject.AddComponent<CameraLook>().target = Obj("CameraTarget", null, 0, 0, 6).transform;
        GameObject canvas = Canvas();
        GameManager gm = Obj("GameManager").AddComponent<GameManager>();
        gm.cameraShake = camera.GetComponent<CameraShake>();

        GameObject player = Obj("Player", null, 0, 0, -2);
        GameObject heroModel = Obj("HeroModel", player);
        heroModel.AddComponent<Animation>();
        heroModel.AddComponent<AnimationController>();
        gm.player = player;
        gm.levelPlane = Obj("LevelPlane", null, 0, 0, 14);
        gm.firewallPlaceholder = Obj("FirewallPlace", null, 0, 0, 10);

        // Both gameplans are read as whole JSON text when the scene is built and handed over
        // unparsed.
        gm.gameplanArcadeJSON = File.ReadAllText(DataPath("gameplan-arcade.json"));
        gm.gameplanHellgateJSON = File.ReadAllText(DataPath("gameplan-hellgate.json"));
        GestureBehaviour gestures = Obj("Gestures").AddComponent<GestureBehaviour>();
        gestures.library = new GestureLibrary(DataPath("gestures.json"));
        gm.gestureBehaviour = gestures;
        // GestureTest shares the object with the GestureBehaviour and is linked back to the
        // GameManager.
        gestures.gameObject.AddComponent<GestureTest>().gameManager = gm;

        // Two, two and three signs for the three sign levels.
        gm.signsLevel1 = new[] { Sign("horizontal"), Sign("vertical") };
        gm.signsLevel2 = new[] { Sign("v"), Sign("caret") };
        gm.signsLevel3 = new[] { Sign("zigzag"), Sign("square"), Sign("triangle") };
        gm.enemyPrefab = EnemyPrefab();
        GameObject[] models = { Model("Goblin"), Model("Skeleton"), Model("Orc"), Model("Troll") };
        // Sixteen levels with one model each, picked by integer division: levels 0-3 Goblin, 4-7
        // Skeleton, 8-11 Orc, 12-15 Troll; level 9 gives 9 / 4 = 2, the Orc. The range must stay
        // at 16 or less to stay within the four models.
        gm.levelEnemies = Enumerable.Range(0, 16).Select(i =>
        {
            LevelEnemies level = Obj("LevelEnemies" + i).AddComponent<LevelEnemies>();
            level.level = i;
            level.enemyPrefabs = new[] { models[i / 4] };
            return level;
        }).ToArray();
        // Three lanes at x -3, 0 and 3, with start points at z 30 and end points at z 0 paired by
        // index.
        gm.startPoints = new[] { -3f, 0f, 3f }.Select((x, i) => Obj("Start" + i, null, x, 0, 30).transform).ToArray();
        gm.endPoints = new[] { -3f, 0f, 3f }.Select((x, i) => Obj("End" + i, null, x, 0, 0).transform).ToArray();

        gm.bless = Effect("Bless");
        gm.ultiLevel1Prefab = Effect("UltiEffect");
        gm.slowmotionPrefab = Effect("SlowMotionEffect");
        gm.mannaRegenerationPrefab = Effect("MannaEffect");
        gm.damagePrefabs = new[] { "FireBolt", "IceBolt" }.Select(n =>
        {
            GameObject damage = Effect(n);
            // Each damage effect gets a child holding EffectSettings.
            Obj("Effect", damage).AddComponent<EffectSettings>();
            return damage;
        }).ToArray();
        GameObject firewall = Host.Prefab("Firewall");
        BoxCollider wall = firewall.AddComponent<BoxCollider>();
        wall.isTrigger = true;
        // A 12 by 4 by 1 trigger box; DestoryEnemyArea and FireWall each get their own FireHit
        // prefab, since Effect builds a new one per call.
        wall.size = new Vector3(12, 4, 1);
        firewall.AddComponent<DestoryEnemyArea>().hitPrefab = Effect("FireHit");
        firewall.AddComponent<FireWall>().hitPrefab = Effect("FireHit");
        gm.firewallPrefab = firewall;

        // Points are shown as world-space text at (0, 4, 20) rather than on the canvas, so Show
        // lists them with a place.
        gm.pointsText = Obj("Points", null, 0, 4, 20).AddComponent<TextMeshPro>();
        gm.pointsText.text = "0";
        gm.coinsText = Tmp("Coins", canvas);
        gm.waveText = Txt("Wave", canvas, "0");

        GameStatusSystem gss = Obj("GameStatusSystem").AddComponent<GameStatusSystem>();
        gm.gameStatusSystem = gss;
        ItemsManager items = Items();
        PlayAd ad = Obj("PlayAd").AddComponent<PlayAd>();
        ad.gss = gss;
        gm.playAd = ad;
        gm.leaderboard = Leaderboard();

        FilledButton Spell(string name, UnityAction use)
        {
            // FilledButton draws on the button's own image, whose fill Show reports while below 1.
            Button button = Btn(name, canvas, use);
            FilledButton filled = button.gameObject.AddComponent<FilledButton>();
            filled.image = button.image;
            return filled;
        }
        gm.spell0 = Spell("SlowMotion", gm.useSlowTime);
        gm.spell1 = Spell("Ulti", gm.useUlti);

        SlotsManager slots = Obj("SlotsManager").AddComponent<SlotsManager>();
        slots.gameStatusSystem = gss;
        slots.itemsManager = items;
        ItemSlotManager Slot(string name)
        {
            // Item slot buttons are built without a listener, and their overlay image starts
            // hidden and without a sprite.
            Button button = Btn(name, canvas);
            ItemSlotManager slot = button.gameObject.AddComponent<ItemSlotManager>();
            slot.gameManager = gm;
            slot.itemsManager = items;
            slot.countText = Tmp(name + "Count", button.gameObject);
            slot.imagePlaceHolder = Img(name + "Icon", button.gameObject);
            slot.overlayActive = Img(name + "Overlay", button.gameObject, null, false);
            return slot;
        }
        slots.slot0 = Slot("Slot0");
        slots.slot1 = Slot("Slot1");
        // The GameManager keeps the two slot objects themselves, alongside SlotsManager's
        // references to their components.
        gm.slots = new[] { slots.slot0.gameObject, slots.slot1.gameObject };

        GameObject pause = Ui("PausePanel", canvas, false);
        PausePanel pausePanel = pause.AddComponent<PausePanel>();
        // Pause sets the status before showing the panel; Return calls the panel first and then
        // sets the status back to play.
        Btn("Pause", canvas, () => { gm.SetGameStatus(GameManager.STATUS_PAUSE); pausePanel.ShowPausePanel(); });
        Btn("Return", pause, () => { pausePanel.Return(); gm.SetGameStatus(GameManager.STATUS_PLAY); });
        Btn("Restart", pause, pausePanel.Restart);
        Btn("MainMenu", pause, pausePanel.MainMenu);

        // Both the game-over panel and its menu start hidden; since the pause panel also has a
        // MainMenu button, Find only reaches the one whose panel is active.
        GameObject over = Ui("GameOverPanel", canvas, false);
        GameOverPanel overPanel = over.AddComponent<GameOverPanel>();
        overPanel.gameManager = gm;
        overPanel.titleText = Txt("GameOverTitle", over, "GAME OVER");
        overPanel.newRecordText = Txt("Record", over);
        overPanel.pointsText = Txt("GameOverPoints", over);
        gm.gameOverPanel = overPanel;
        gm.gameOverMenu = Ui("GameOverMenu", canvas, false);
        Btn("TryAgain", gm.gameOverMenu, overPanel.TryAgain);
        Btn("MainMenu", gm.gameOverMenu, overPanel.LoadMainMenu);

        GameObject zone = Obj("GameOverZone", null, 0, 0, 2);
        BoxCollider zoneBox = zone.AddComponent<BoxCollider>();
        zoneBox.isTrigger = true;
        // The game-over zone at z 2 is a trigger the same size as the firewall, 12 by 4 by 1; the
        // black hole and teleport start inactive.
        zoneBox.size = new Vector3(12, 4, 1);
        GameOverZone gameOver = zone.AddComponent<GameOverZone>();
        gameOver.gameManager = gm;
        gameOver.torches = new[] { Obj("TorchLeft", null, -5, 0, 0), Obj("TorchRight", null, 5, 0, 0) };
        gameOver.blackHole = Obj("BlackHole", null, 0, 0, 1);
        gameOver.blackHole.SetActive(false);
        gameOver.teleport = Obj("Teleport", null, 0, 0, -2);
        gameOver.teleport.SetActive(false);

        ParticleSystem Trail(string name)
        {
            GameObject trail = Obj(name, null, 0, 1, 0);
            return trail.AddComponent<ParticleSystem>();
        }
        MoveScriptMouse mouseTrail = Trail("Trail").gameObject.AddComponent<MoveScriptMouse>();
        // Each trail script is handed the particle system on its own object; only the touch trail
        // also gets the camera.
        mouseTrail.particle = mouseTrail.GetComponent<ParticleSystem>();
        MoveScript touchTrail = Trail("TouchTrail").gameObject.AddComponent<MoveScript>();
        touchTrail.particle = touchTrail.GetComponent<ParticleSystem>();
        touchTrail.camera = camera;

        Obj("FPS").AddComponent<FPSDisplay>();
        // The spirit is a child of a nest at (6, 3, 8), so its own zero position is the nest's.
        Obj("Spirit", Obj("SpiritNest", null, 6, 3, 8)).AddComponent<FlyDemo>();
        GameObject sky = Obj("Sky");
        // The sky gets the octahedron mesh, a mesh collider and ReverseNormals.
        sky.AddComponent<MeshFilter>().sharedMesh = SkyMesh();
        sky.AddComponent<MeshCollider>();
        sky.AddComponent<ReverseNormals>();
    }

    /// <summary>An octahedron with outward normals, the placeholder for the sky sphere.</summary>
    static Mesh SkyMesh()
    {
        // Six vertices on the unit axes, with each normal equal to its position, so every normal
        // points away from the centre.
        Vector3[] v = { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
        Mesh mesh = new Mesh("SkySphere") { normals = v };
        // Eight triangles, three indices each, one per octant; the first, 0, 2, 4, joins +x, +y
        // and +z.
        mesh.SetTriangles(new[] { 0, 2, 4, 4, 2, 1, 1, 2, 5, 5, 2, 0, 0, 4, 3, 4, 1, 3, 1, 5, 3, 5, 0, 3 }, 0);
        return mesh;
    }

    static void Store()
    {
        GameObject canvas = Canvas();
        StoreMenuManager menu = Obj("StoreMenuManager").AddComponent<StoreMenuManager>();
        menu.coinText = Tmp("Coins", canvas);
        Btn("Back", canvas, () => menu.GoToScene("Main Menu"));
        GameStatusSystem gss = Obj("GameStatusSystem").AddComponent<GameStatusSystem>();
        // The coin label is shared, so StoreMenuManager and GameStatusSystem write the same text.
        gss.coinsText = menu.coinText;
        ItemsManager items = Items();

        SlotsStoreManager slots = Obj("SlotsStoreManager").AddComponent<SlotsStoreManager>();
        slots.gameStatusSystem = gss;
        slots.itemsManager = items;
        GameObject info = Ui("ItemInfo", canvas, false);
        ItemInfoPanel panel = info.AddComponent<ItemInfoPanel>();
        ItemSlotManagerStore Slot(string name, int number)
        {
            // number is a parameter of the local function, so each button keeps its own 0 or 1 for
            // EquipSlot; slots start not interactable with a hidden slot-choosable overlay.
            Button button = Btn(name, canvas, () => panel.EquipSlot(number));
            button.interactable = false;
            ItemSlotManagerStore slot = button.gameObject.AddComponent<ItemSlotManagerStore>();
            slot.itemsManager = items;
            slot.countText = Tmp(name + "Count", button.gameObject);
            slot.imagePlaceHolder = Img(name + "Icon", button.gameObject);
            slot.overlayActive = Img(name + "Overlay", button.gameObject, "slot-choosable", false);
            return slot;
        }
        // The same slot component goes to both the slots manager and the info panel.
        slots.slot0 = panel.slot0 = Slot("Slot0", 0);
        slots.slot1 = panel.slot1 = Slot("Slot1", 1);
        panel.itemsManager = items;
        panel.gameStatusSystem = gss;
        panel.iconImage = Img("InfoIcon", info);
        panel.titleText = Tmp("InfoTitle", info);
        panel.descriptionText = Tmp("InfoDescription", info);
        panel.price = Ui("InfoPrice", info);
        panel.priceText = Tmp("InfoPriceText", panel.price);
        panel.amountText = Tmp("InfoAmount", info);
        GameObject pages = Ui("Pages", canvas);
        ItemsListManager list = pages.AddComponent<ItemsListManager>();
        // Buy is followed by a refresh of the item pages.
        panel.buyButton = Btn("Buy", info, () => { panel.Buy(); list.Refresh(); });
        panel.equipButton = Btn("Equip", info, panel.Equip);
        // Closing hides the info panel and turns off both slots' choosable state.
        Btn("Close", info, () =>
        {
            info.SetActive(false);
            panel.slot0.ActiveChoosable(false);
            panel.slot1.ActiveChoosable(false);
        });

        // Four pages with 3, 2, 2 and 2 holders; holder names drop the trailing s, so Outfits
        // gives Outfit1 to Outfit3 and Items gives Item1 and Item2.
        foreach (var (type, title, count) in new[] { (StoreItem.OUTFIT, "Outfits", 3), (StoreItem.BEARD, "Beards", 2), (StoreItem.HOOD, "Hoods", 2), (StoreItem.ITEM, "Items", 2) })
        {
            GameObject page = Ui(title, pages);
            StoreItemsManager manager = page.AddComponent<StoreItemsManager>();
            manager.itemsManager = items;
            manager.type = type;
            manager.title = title;
            manager.titleText = Tmp(title + "Title", page);
            manager.itemInfoPanel = panel;
            manager.storeItemHolders = Enumerable.Range(1, count).Select(i =>
            {
                string name = title.TrimEnd('s') + i;
                StoreItemHolder holder = Ui(name, page).AddComponent<StoreItemHolder>();
                // Each holder is its own button calling OpenItem; its amount text starts hidden.
                holder.gameObject.AddComponent<Button>().onClick.AddListener(holder.OpenItem);
                holder.storeItemsManager = manager;
                holder.coins = Ui(name + "Price", holder.gameObject);
                holder.coinsText = Tmp(name + "PriceText", holder.coins);
                holder.amountText = Tmp(name + "Amount", holder.gameObject);
                holder.amountText.gameObject.SetActive(false);
                holder.image = Img(name + "Icon", holder.gameObject);
                return holder;
            }).ToArray();
        }

        GameObject spellPage = Ui("Spells", canvas);
        SpellsManager spells = spellPage.AddComponent<SpellsManager>();
        spells.gameStatusSystem = gss;
        spells.icon = Img("SpellIcon", spellPage);
        spells.title = Tmp("SpellTitle", spellPage);
        spells.description = Tmp("SpellDescription", spellPage);
        // Two spells, each a tuple of id, title, description and three level descriptions with
        // prices, unpacked through Item1 to Item4; for example Ulti's level 2 costs 2000.
        spells.spells = new[]
        {
            ("spell-slowmotion", "Slow Motion", "Halves the speed of time.", new[] { ("1.5 seconds of slow time", 300), ("3 seconds of slow time", 600), ("4.5 seconds of slow time", 1000) }),
            ("spell-ulti", "Ulti", "Strips signs from every enemy on the field.", new[] { ("Strips one sign", 500), ("Strips two signs", 1000), ("Strips three signs", 2000) }),
        }.Select(s =>
        {
            Spell spell = Obj(s.Item1, spellPage).AddComponent<Spell>();
            (spell.id, spell.title, spell.description) = (s.Item1, s.Item2, s.Item3);
            spell.icon = new Sprite(s.Item1 + "-icon");
            (spell.descriptionLevel0, spell.priceLevel0) = s.Item4[0];
            (spell.descriptionLevel1, spell.priceLevel1) = s.Item4[1];
            (spell.descriptionLevel2, spell.priceLevel2) = s.Item4[2];
            return spell;
        }).ToArray();
        SpellLevel Row(int level)
        {
            // level is captured per call, so BuyLevel0, BuyLevel1 and BuyLevel2 each pass their
            // own level; the row keeps the button's image, not the Button.
            SpellLevel row = Ui("Level" + level, spellPage).AddComponent<SpellLevel>();
            row.price = Tmp("Level" + level + "Price", row.gameObject);
            row.description = Tmp("Level" + level + "Description", row.gameObject);
            row.button = Btn("BuyLevel" + level, row.gameObject, () => spells.BuySpell(level)).image;
            row.buyIcon = new Sprite("buy-icon");
            row.boughtIcon = new Sprite("bought-icon");
            return row;
        }
        spells.spellLeveManager0 = Row(0);
        spells.spellLeveManager1 = Row(1);
        spells.spellLeveManager2 = Row(2);
        Btn("PreviousSpell", spellPage, spells.PreviousSpell);
        Btn("NextSpell", spellPage, spells.NextSpell);

        PlayAd ad = Obj("PlayAd").AddComponent<PlayAd>();
        ad.gss = gss;
        // The ad button goes straight to PlayAd, which shares the scene's GameStatusSystem.
        Btn("WatchAd", canvas, ad.ShowRewardedAd);
    }
}
