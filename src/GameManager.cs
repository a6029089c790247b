/*
 * Runs a round: it spawns waves of enemies, turns gestures into hits and manages time scale,
 * score, coins and game over. Start reads the mode from PlayerPrefs and loads the wave plan
 * through SavePlayJSON. Update then spawns enemies on a timer: it picks a lane from a shuffled bag
 * and a level from the current wave's remaining counts. addNewEnemy gives each enemy random signs
 * and adds their names to the gesture library. makeGesture resolves a gesture type to a sign and
 * calls useSign on every tracked enemy. Spells call removeSign, change the time scale or reset the
 * spell buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using UnityEngine.Analytics;

public class GameManager : MonoBehaviour {

    public PlayAd playAd;

    public GestureRecognizer.GestureBehaviour gestureBehaviour;

    public GameObject[] slots;

    public Leaderboard leaderboard;

    public string gamemode;

    public static int STATUS_PLAY = 0;
    public static int STATUS_PAUSE = 1;
    public static int STATUS_GAME_OVER = 2;

    /// <summary>
    /// Static, so it is shared by every GameManager and survives scene reloads. Update maps it to
    /// Time.timeScale each frame.
    /// </summary>
    public static int gameStatus;

    public GameOverPanel gameOverPanel;

    public GameObject gameOverMenu;

    public GameStatusSystem gameStatusSystem;

    public CameraShake cameraShake;

    public GameObject[] signsLevel1;
    public GameObject[] signsLevel2;
    public GameObject[] signsLevel3;

    public GameObject  enemyPrefab, bless, player, levelPlane, ultiLevel1Prefab, slowmotionPrefab,
        mannaRegenerationPrefab, firewallPrefab, firewallPlaceholder;

    public GameObject[] damagePrefabs;

    public float enemyTimeStart = 2;

    public int ultiUse, slowmotionUse;

    public int points, coinsBefore, coins;

    public Transform[] startPoints;
    public Transform[] endPoints;

    private int lastStartPointIndex;

    public float enemyTimer;

    ArrayList enemies = new ArrayList();

    ArrayList temporaryStartPointsIndex = new ArrayList();

    public LevelEnemies[] levelEnemies;

    public TextMeshPro pointsText;

    public TextMeshProUGUI coinsText;

    public FilledButton spell0, spell1;

    public float slowMotionTime;

    public int mainIndex = 0;

    public string gameplanArcadeJSON;
    public string gameplanHellgateJSON;

    /// <summary>
    /// One row per wave with 16 counts, one per enemy level, filled by SavePlayJSON and decremented
    /// as enemies spawn.
    /// </summary>
    public int[][] gamePlanEnemies;
    public float[] timeStartFrom, timeStartTo;

    public Text waveText;

    void Awake()
    {
        Application.targetFrameRate = 45;
    }

    // Use this for initialization
    void Start () {

        // In "hellgate" mode every slot object is hidden.
        gamemode = PlayerPrefs.GetString("gamemode");

        if (gamemode == "hellgate")
        {
            foreach (GameObject slot in slots)
            {
                slot.SetActive(false);
            }
        }
        print("Gestures Count = " + gestureBehaviour.library.Gestures.Count);
        print("Active Gestures Count = " + gestureBehaviour.library.ActiveGestures1.Count);
        // The active gesture set starts empty. It is filled only by addNewEnemy and emptied by
        // RemoveSignFromLibrary and makeGesture.
        gestureBehaviour.library.ActiveGestures1.Clear();
        gestureBehaviour.library.ResampleGestures();
        
        gameStatus = STATUS_PLAY;

        // Must run before the first Update, which indexes gamePlanEnemies, timeStartFrom and
        // timeStartTo. Start runs before the first Update, so this holds.
        SavePlayJSON();

        coins = gameStatusSystem.LoadCoins();
        // Baseline for the coins-earned figure in the game-over analytics event.
        coinsBefore = coins;
        coinsText.SetText("" + coins);

        int spell0L = gameStatusSystem.GetSpellLevel("spell-slowmotion");
        // A negative spell level keeps that spell's button disabled for the round.
        if (spell0L < 0)
        {
            spell0.disabled = true;
        }

        int spell1L = gameStatusSystem.GetSpellLevel("spell-ulti");
        if (spell1L < 0)
        {
            spell1.disabled = true;
        }
    }

    /// <summary>
    /// Coroutine that runs its body only once. gameStatus is set to game over before the yield, so
    /// later calls skip everything. The best score is kept per game mode. On the first game of a
    /// mode the score is stored without setting any record text.
    /// </summary>
    public IEnumerator GameOverGame() {
        if (gameStatus != STATUS_GAME_OVER)
        {
            string key = "best_score_" + gamemode;
            if (PlayerPrefs.HasKey(key))
            {
                int bestScore = PlayerPrefs.GetInt(key);
                if (points > bestScore)
                {
                    PlayerPrefs.SetInt(key, points);
                    gameOverPanel.newRecordText.text = "NEW RECORD";
                }
                else
                {
                    gameOverPanel.newRecordText.text = "BEST SCORE  " + bestScore;
                }
            }
            else
            {
                PlayerPrefs.SetInt(key, points);
            }
            leaderboard.Refresh(null, gamemode, points);

            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("points", points);
            parameters.Add("coins", coins - coinsBefore);
            parameters.Add("spell_ulti", ultiUse);
            parameters.Add("spell_slowmotion", slowmotionUse);
            Analytics.CustomEvent("gameOver", parameters);
            
        AnimationController ac = player.GetComponentInChildren<AnimationController>();
        ac.Death(0);
            
        gameStatus = STATUS_GAME_OVER;

        gameOverPanel.gameObject.SetActive(true);

        // WaitForSeconds uses scaled time, and Update sets the scale to 0.3 for game over. The
        // wait therefore lasts about 0.5 / 0.3 ≈ 1.7 real seconds.
        yield return new WaitForSeconds(0.5f);

        gameStatusSystem.IncrementGameNumber();

        int gameNumber = gameStatusSystem.GetGameNumber();
        // An ad shows when the incremented game number is a multiple of five, for example 5, 10,
        // 15.
        if (gameNumber % 5 == 0)
        {
            playAd.ShowAd();
        }
            gameOverMenu.gameObject.SetActive(true);
        }
    }

    public void AddCoin(int amount) {
        coins += amount;
        coinsText.SetText("" + coins);
        // Coins are saved on every change, so a round left early still keeps what it earned.
        gameStatusSystem.SaveCoins(coins);
    }

    public void AddPoint() {
        points ++;
        pointsText.SetText("" + points);
    }

    public void useFirewall() {

        GameObject firewall = Instantiate(firewallPrefab, firewallPlaceholder.transform.position, Quaternion.identity);

        // Parented to the placeholder, so the firewall follows it.
        firewall.gameObject.transform.SetParent(firewallPlaceholder.transform);

        cameraShake.ShakeSoft(0.2f);
        AnimationController ac = player.GetComponentInChildren<AnimationController>();
        ac.Cast(1);
    }
    /// <summary>
    /// Each spell level adds one more pass that strips one sign from every tracked enemy. Level 0
    /// strips one, level 1 two and level 2 three, and a negative level strips none. For example, at
    /// level 1 an enemy with three signs is left with one. An enemy whose last sign is removed dies
    /// through CheckIsAlive.
    /// </summary>
    public void useUlti() {
        ultiUse++;

        Instantiate(ultiLevel1Prefab, levelPlane.transform.position, Quaternion.identity);

        int ultiLvl = gameStatusSystem.GetSpellLevel("spell-ulti");
        if (ultiLvl >= 0)
        {
            foreach (Enemy_TOG enemy in enemies)
            {
                enemy.removeSign();
            }
        }
        if (ultiLvl >= 1)
        {
            foreach (Enemy_TOG enemy in enemies)
            {
                enemy.removeSign();
            }
        }
        if (ultiLvl >= 2)
        {
            foreach (Enemy_TOG enemy in enemies)
            {
                enemy.removeSign();
            }
        }
        cameraShake.ShakeHard(0.3f);
        AnimationController ac = player.GetComponentInChildren<AnimationController>();
        ac.Cast(0);
    }

    public void RemoveSignFromLibrary(Sign_TOG sign)
    {

        gestureBehaviour.library.RemoveGesture(sign.type);
    }

    /// <summary>
    /// Sets the slow-motion duration from the spell level: 1.5, 3 or 4.5. Any other level leaves 0,
    /// so Update restores normal speed on the next frame. Update subtracts scaled delta time while
    /// the scale is 0.5, so 1.5 is about 3 real seconds.
    /// </summary>
    public void useSlowTime() {
        slowmotionUse ++;

        slowMotionTime = 0;

        int spellLvl = gameStatusSystem.GetSpellLevel("spell-slowmotion");
        switch (spellLvl)
        {
            case 0:
                slowMotionTime = 1.5f;
                break;
            case 1:
                slowMotionTime = 3f;
                break;
            case 2:
                slowMotionTime = 4.5f;
                break;
        }

        AnimationController ac = player.GetComponentInChildren<AnimationController>();
        ac.Cast(0);

        Instantiate(slowmotionPrefab, player.transform.position, Quaternion.identity);
        cameraShake.ShakeSoft(0.1f);
        Time.timeScale = 0.5f;
    }

    public void useMannaRegeneration() {
        // Restart sets both cooldowns to full, so both spells become usable at once.
        spell0.Restart();
        spell1.Restart();
        AnimationController ac = player.GetComponentInChildren<AnimationController>();
        ac.Cast(1);
        Instantiate(mannaRegenerationPrefab, player.transform.position, Quaternion.identity);
        cameraShake.ShakeSoft(0.2f);
    }

    /// <summary>
    /// level is a column index, 0 to 15, of the wave plan, and startPointIndex is a lane.
    /// startPoints and endPoints are paired by index, so the enemy walks from one end of its lane
    /// to the other. The sign pools are copied afresh on each call. Removing a pick from its copy
    /// keeps one enemy's signs apart unless a pool array repeats an object. Two enemies can still
    /// share a sign type.
    /// </summary>
    public void addNewEnemy(int level, int startPointIndex)
    {
        GameObject enemyObject = Instantiate(enemyPrefab, startPoints[startPointIndex].position, Quaternion.identity);

        Enemy_TOG enemy = enemyObject.GetComponent<Enemy_TOG>();

        enemy.GetComponent<Walk>().waypoint[0] = endPoints[startPointIndex];


        ArrayList list1 = new ArrayList();

        foreach (GameObject sign in signsLevel1)
        {
            list1.Add(sign);
        }

        ArrayList list2 = new ArrayList();

        foreach (GameObject sign in signsLevel2)
        {
            list2.Add(sign);
        }

        ArrayList list3 = new ArrayList();

        foreach (GameObject sign in signsLevel3)
        {
            list3.Add(sign);
        }

        GameObject sign1 = null, sign2 = null, sign3 = null;
        // The model is chosen at random from the prefabs listed for this level.
        int randomEnemyModel = Random.Range(0, levelEnemies[level].enemyPrefabs.Length);
        enemy.setModel(levelEnemies[level].enemyPrefabs[randomEnemyModel]);

        // Levels 0 and 1 also pass through the level 2 chain below, which matches none of its
        // cases for them. Each level picks its signs from fixed pools. It sets coins, and for some
        // levels a patrol speed; the others keep the prefab's speed.
        if (level == 0)
        {
            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);

            enemy.addSign(sign1);
            enemy.coins = 1;

        }
        else if (level == 1)
        {
            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);

            enemy.addSign(sign1);
            enemy.coins = 1;
            enemy.GetComponent<Walk>().patrolSpeed = 1.7f;

        }

        if (level == 2)
        {
            sign1 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign1);

            enemy.addSign(sign1);
            enemy.coins = 1;

        }

        else if (level == 3)
        {
            sign1 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign1);

            enemy.addSign(sign1);
            enemy.coins = 1;
            enemy.GetComponent<Walk>().patrolSpeed = 1.7f;

        }

        else if (level == 4) {
           
            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);

            sign2 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign2);

            enemy.addSign(sign1, sign2);
            enemy.coins = 1;

        }
        else if (level == 5)
        {

            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);

            sign2 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign2);

            enemy.addSign(sign1, sign2);
            enemy.coins = 2;
            enemy.GetComponent<Walk>().patrolSpeed = 1.7f;

        }

        else if (level == 6)
        {

            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);

            sign2 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign2);

            enemy.addSign(sign1, sign2);
            enemy.coins = 2;

        }
        else if (level == 7)
        {

            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);

            sign2 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign2);

            enemy.addSign(sign1, sign2);
            enemy.coins = 2;
            enemy.GetComponent<Walk>().patrolSpeed = 1.7f;

        }
        else if (level == 8)
        {

            sign1 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign1);

            sign2 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign2);

            enemy.addSign(sign1, sign2);
            enemy.coins = 2;

        }
        else if (level == 9)
        {

            sign1 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign1);

            sign2 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign2);

            enemy.addSign(sign1, sign2);
            enemy.coins = 2;
            enemy.GetComponent<Walk>().patrolSpeed = 1.7f;

        }
        else if (level == 10)
        {

            sign1 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign1);

            // Level 10 mixes pools: the first and third signs come from level-2 signs and the
            // second from level-3 signs.
            sign2 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign2);

            sign3 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign3);

            enemy.addSign(sign1, sign2, sign3);
            enemy.coins = 3;
            enemy.GetComponent<Walk>().patrolSpeed = 1.1f;
        }
        else if (level == 11)
        {

            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);
            sign2 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign2);
            sign3 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign3);

            enemy.addSign(sign1, sign2, sign3);
            enemy.coins = 3;
            enemy.GetComponent<Walk>().patrolSpeed = 1.9f;

        }
        else if (level == 12)
        {

            sign1 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign1);
            sign2 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign2);
            sign3 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign3);

            enemy.addSign(sign1, sign2, sign3);
            enemy.coins = 3;

        }
        else if (level == 13)
        {

            sign1 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign1);
            sign2 = (GameObject)list1[Random.Range(0, list1.Count)];
            list1.Remove(sign2);
            sign3 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign3);

            enemy.addSign(sign1, sign2, sign3);
            enemy.coins = 3;

        }
        else if (level == 14)
        {

            sign1 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign1);
            sign2 = (GameObject)list2[Random.Range(0, list2.Count)];
            list2.Remove(sign2);
            sign3 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign3);

            enemy.addSign(sign1, sign2, sign3);
            enemy.coins = 3;

        }
        else if (level == 15)
        {

            sign1 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign1);
            sign2 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign2);
            sign3 = (GameObject)list3[Random.Range(0, list3.Count)];
            list3.Remove(sign3);

            enemy.addSign(sign1, sign2, sign3);
            enemy.coins = 3;
            enemy.GetComponent<Walk>().patrolSpeed = 1.7f;

        }
        // The level index is stored as the enemy's points. AddPoint still adds one per kill.
        enemy.points = level;
        enemy.setGameManager(this);
        enemies.Add(enemy);

        // Gestures are added by the sign GameObject's name. makeGesture later removes them by the
        // recognized type string.
        if (sign1 != null)
        {
            gestureBehaviour.library.AddGesture(sign1.name);
        }

        if (sign2 != null)
        {
            gestureBehaviour.library.AddGesture(sign2.name);
        }
        if (sign3 != null)
        {
            gestureBehaviour.library.AddGesture(sign3.name);
        }

    }

    public void SetGameStatus(int status) {
        gameStatus = status;
    }

    // Update is called once per frame
    void Update () {
        // Re-applied every frame, so any time-scale change made elsewhere lasts only until this
        // runs. Pause freezes time with a scale of 0.
        if (gameStatus == STATUS_PLAY)
        {
            if (slowMotionTime > 0)
            {
                slowMotionTime -= Time.deltaTime;
                Time.timeScale = 0.5f;
            }
            else
            {
                Time.timeScale = 1;
            }
        } else if (gameStatus == STATUS_PAUSE)
        {
            Time.timeScale = 0;
        } else if (gameStatus == STATUS_GAME_OVER)
        {
            Time.timeScale = 0.3f;
        }

        // Scaled time: a pause stops spawning, and slow motion stretches the gaps.
        enemyTimer += Time.deltaTime;
        if (enemyTimer >= enemyTimeStart && mainIndex < gamePlanEnemies.Length)
        {
            // Bag of lane indices, refilled only when empty, so each lane is used once per round
            // of lanes. With three lanes, for example, the bag goes [0,1,2] → [0,2] → [2] → empty
            // → refilled.
            if (temporaryStartPointsIndex.Count == 0) {
                for (int i = 0; i < startPoints.Length; i++) {
                    temporaryStartPointsIndex.Add(i);
                }
            }

            int tRandomIndex = Random.Range(0, temporaryStartPointsIndex.Count);
            int startPointIndex = (int)temporaryStartPointsIndex[tRandomIndex];

            // Rerolls to avoid repeating the previous lane, unless the bag holds only that lane.
            while (startPointIndex == lastStartPointIndex && temporaryStartPointsIndex.Count > 1) {

                tRandomIndex = Random.Range(0, temporaryStartPointsIndex.Count);
                startPointIndex = (int)temporaryStartPointsIndex[tRandomIndex];

            }
            lastStartPointIndex = startPointIndex;

            // The lane is taken out even when an empty wave stops this frame from spawning.
            temporaryStartPointsIndex.RemoveAt(tRandomIndex);

            ArrayList enemiesAvailable = new ArrayList();
            // Lists each enemy level that still has spawns left in the current wave. The pick
            // below is uniform over levels, not weighted by their counts.
            for (int i = 0; i < 16; i++)
            {
                if (gamePlanEnemies[mainIndex][i] > 0)
                {
                    enemiesAvailable.Add(i);
                }
            }
            if (enemiesAvailable.Count == 0)
            {
                // An empty wave moves to the next one without spawning and without resetting the
                // timer, so the next wave is checked on the following frame; past the last row,
                // spawning stops.
                mainIndex++;
                waveText.text = "" + mainIndex;
            }
            else
            {
                int randomEnemyIndex = Random.Range(0, enemiesAvailable.Count);
                int enemyIndex = (int)enemiesAvailable[randomEnemyIndex];

                gamePlanEnemies[mainIndex][enemyIndex]--;


                addNewEnemy(enemyIndex, startPointIndex);
                enemyTimer = 0;

                // The next delay is drawn from the current wave's float range, so waves can speed
                // up or slow down spawning.
                enemyTimeStart = Random.Range(timeStartFrom[mainIndex], timeStartTo[mainIndex]);
            }
        }
    }

    public void makeGesture(string type)
    {
        // Gestures are ignored while paused or after game over.
        if (gameStatus != GameManager.STATUS_PLAY)
            return;

        gestureBehaviour.library.RemoveGesture(type);
        print("library count=" + gestureBehaviour.library.ActiveGestures1.Count);

        // The three loops run one after another, and each break exits only its own loop. A type
        // found in a later array therefore overrides an earlier match. Only the type of the result
        // is used below.
        Sign_TOG sign = null;

        //find the sign fitting type
        foreach (GameObject levelSign in signsLevel1)
        {
            Sign_TOG sign1 = levelSign.GetComponent<Sign_TOG>();

            if (sign1.type == type)
            {
                sign = sign1;
                break;
            }
        }

        foreach (GameObject levelSign in signsLevel2)
        {
            Sign_TOG sign1 = levelSign.GetComponent<Sign_TOG>();

            if (sign1.type == type)
            {
                sign = sign1;
                break;
            }
        }

        foreach (GameObject levelSign in signsLevel3)
        {
            Sign_TOG sign1 = levelSign.GetComponent<Sign_TOG>();

            if (sign1.type == type)
            {
                sign = sign1;
                break;
            }
        }


        int numHits = 0;

        if (sign != null)
        {
            // One gesture can hit several enemies, each losing at most one sign of that type. Each
            // hit spawns a random damage effect aimed at the enemy, a small camera shake and a
            // player attack. Random.Range(0, 2) on ints yields 0 or 1.
            foreach (Enemy_TOG enemy in enemies)
            {
                if (enemy.useSign(sign))
                {
                    int randomDamageIndex = Random.Range(0, damagePrefabs.Length);
                    GameObject attackObject = Instantiate(damagePrefabs[randomDamageIndex], enemy.transform.position, Quaternion.identity);

                    EffectSettings effectSettings = attackObject.GetComponentInChildren<EffectSettings>();
                    effectSettings.Target = enemy.gameObject;

                    numHits++;
                    cameraShake.ShakeSoft(0.05f);
                    AnimationController ac = player.GetComponentInChildren<AnimationController>();
                    ac.Attack(Random.Range(0, 2));
                }
            }
        }
    }

    /// <summary>
    /// Builds the wave plan from the JSON text for the stored game mode. Each top-level entry is
    /// one wave. Positions 1 to 16 are read in order into the wave's 16 level counts, so position 0
    /// is skipped. The keyed fields give the wave's spawn-delay range. The number of waves fixes
    /// when spawning ends in Update.
    /// </summary>
    public void SavePlayJSON()
    {
        JSONObject configGame;
        string gamemode = PlayerPrefs.GetString("gamemode");
        if (gamemode == "arcade")
        {
            configGame = new JSONObject(gameplanArcadeJSON, -2, false, false);
        }

        if (gamemode == "hellgate")
        {
            configGame = new JSONObject(gameplanHellgateJSON, -2, false, false);
        }
        else
        {
            configGame = new JSONObject(gameplanArcadeJSON, -2, false, false);

        }
        // Every row has exactly 16 slots, which matches the fixed loop of 16 in Update.
        gamePlanEnemies = new int[configGame.Count][];
        for (int i = 0; i < configGame.Count; i++)
        {
            gamePlanEnemies[i] = new int[16];
        }

        timeStartFrom = new float[configGame.Count];
        timeStartTo = new float[configGame.Count];

        for (int i = 0; i < configGame.Count; i++)
        {
            int index = 0;
            for (int n = 1; n < 17; n++)
            {
                gamePlanEnemies[i][index++] = (int)configGame[i][n].i;
            }
            timeStartFrom[i] = configGame[i]["time_start_from"].f;
            timeStartTo[i] = configGame[i]["time_start_to"].f;
        }

        int firstEnemyCount = (int)configGame[0]["1"].i;
    }
}
