/*
 * Talks to a score server over HTTP GET to register a player, post scores, and fetch top scores
 * and a player's rank for a game mode. Each public method starts a coroutine that builds a query
 * string, and every request ends with the hash computed once in Start, so Start must run before
 * any request. Replies are printed, and for score and rank queries they are passed to a
 * LeaderboardTable to display. The player id is kept in PlayerPrefs under "player_id", and Refresh
 * chains registration, score posting and both queries in that order.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Security.Cryptography;

public class Leaderboard : MonoBehaviour
{
    bool inFirst;
    private string secretKey = "YOUR_SECRET_KEY";
    private string hash = string.Empty;

    public string addPlayerURL = "http://scores.example/addplayer.php?";
    public string addScoreURL = "http://scores.example/addscore.php?";
    public string highscoreURL = "http://scores.example/getscores.php?";
    public string getplayerposition = "http://scores.example/getplayerposition.php?";

    // Use this for initialization
    void Start()
    {
        // This hex digest of secretKey is sent as the hash parameter on all four request kinds.
        hash = ComputeHash(secretKey);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GetScores(LeaderboardTable table, string gamemode)
    {
        // The game mode is lowercased before it goes into the query, and a null gamemode throws
        // here before any coroutine starts.
        StartCoroutine(GetScoresFromServer(table, gamemode.ToLower()));
    }
    IEnumerator GetScoresFromServer(LeaderboardTable table, string gamemode)
    {
        WWW hs_get = new WWW(highscoreURL + "gamemode=" + gamemode + "&hash=" + hash);
        // Yielding the WWW suspends the coroutine until the response or error arrives, so error
        // and text are only read once the request has finished.
        yield return hs_get;

        // A non-null error means the request failed, so the table is left unchanged and only a
        // message is printed.
        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            print(hs_get.text);
            table.LoadData(hs_get.text);
        }
    }
    public void GetPlayerPosition(LeaderboardTable table, string gamemode, int playerId)
    {
        StartCoroutine(GetPlayerPositionFromServer(table, gamemode.ToLower(), playerId));
    }
    IEnumerator GetPlayerPositionFromServer(LeaderboardTable table, string gamemode, int playerId)
    {
        WWW hs_get = new WWW(getplayerposition + "player_id=" + playerId + "&gamemode=" + gamemode + "&hash=" + hash);
        yield return hs_get;

        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            print(hs_get.text);
            table.LoadPlayerPosition(hs_get.text);
        }
    }

    public void AddPlayer(string nickname)
    {
        StartCoroutine(AddPlayerToServer(nickname));
    }
    public void Refresh(LeaderboardTable table, string gamemode, int score)
    {
        StartCoroutine(RefreshFromServer(table, gamemode.ToLower(), score));
    }
    /// <summary>
    /// Each step is yielded as a nested coroutine, so they run one after another: register if
    /// needed, post the score, then fetch the rank and the top scores.
    /// </summary>
    IEnumerator RefreshFromServer(LeaderboardTable table, string gamemode, int score)
    {
        // A missing key or a stored 0 both count as "not registered yet", so registration runs
        // first.
        if (!PlayerPrefs.HasKey("player_id") || (PlayerPrefs.HasKey("player_id") && PlayerPrefs.GetInt("player_id") == 0))
        {
            yield return StartCoroutine(AddPlayerToServer(PlayerPrefs.GetString("nickname")));
        }
        // This is read after registration has finished; if registration failed and saved nothing,
        // GetInt returns its default of 0.
        int playerId = PlayerPrefs.GetInt("player_id");
        yield return StartCoroutine(AddScoreToServer(playerId, gamemode, score));
        // Without a table the score is only posted and nothing is fetched for display.
        if (table != null)
        {
            yield return StartCoroutine(GetPlayerPositionFromServer(table, gamemode, playerId));
            yield return StartCoroutine(GetScoresFromServer(table, gamemode));
        }
    }

    IEnumerator AddPlayerToServer(string nickname)
    {
        print("START");
        inFirst = true;
        // The nickname is escaped because it is free text placed in the query string.
        WWW hs_get = new WWW(addPlayerURL + "nickname=" + WWW.EscapeURL(nickname) + "&hash=" + hash);
        yield return hs_get;

        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            print(hs_get.text);
            JSONObject json = new JSONObject(hs_get.text);
            // The reply must be a JSON object whose player_id text is a whole number; otherwise
            // int.Parse throws and nothing is saved.
            int playerId = int.Parse(json["player_id"].str);
            print("player id from server= " + playerId);
            PlayerPrefs.SetInt("player_id", playerId);
            // Save writes the id to disk immediately, so a later session skips registration.
            PlayerPrefs.Save();
        }
        inFirst = false;
        print("END");
    }

    public void AddScore(int playerId, string gamemode, int score)
    {
        StartCoroutine(AddScoreToServer(playerId, gamemode.ToLower(), score));
    }
    IEnumerator AddScoreToServer(int playerId, string gamemode, int score)
    {
        WWW hs_get = new WWW(addScoreURL + "player_id=" + playerId + "&gamemode=" + gamemode + "&score=" + score + "&hash=" + hash);
        yield return hs_get;

        if (hs_get.error != null)
        {
            print("There was an error getting the high score: " + hs_get.error);
        }
        else
        {
            print("ADD SCORE" + hs_get.text);
        }
    }

    /// <summary>
    /// Hashes the string's bytes with MD5 and returns them as lowercase hex with two digits per
    /// byte, for example byte 0x0A as "0a", so the 16-byte digest becomes 32 characters.
    /// </summary>
    public static string ComputeHash(string s)
    {
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        // Encoding.Default depends on the platform, so non-ASCII input can give different bytes
        // and a different hash.
        byte[] inputBytes = System.Text.Encoding.Default.GetBytes(s);
        byte[] hash = md5.ComputeHash(inputBytes);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }

        return sb.ToString();
    }
}
