/*
 * Shows the leaderboard for the game mode that currentGamemode selects from gamemodes, and lets
 * the user step through the modes with wraparound. Each change updates the labels and calls
 * Leaderboard.Refresh. Refresh then posts the mode's record and calls back LoadPlayerPosition and
 * LoadData to fill in the rank and the rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardTable : MonoBehaviour
{
    public Leaderboard leaderboard;
    public string[] gamemodes;
    public int currentGamemode;
    public LeaderboardRow[] rows;
    public Text posText;
    public Text ptsText;

    public Text gameModeText;

    // Use this for initialization
    void Start()
    {
        // The initial refresh needs a non-empty gamemodes array and a currentGamemode that is a
        // valid index into it.
        SetCurrentGameMode();
    }
    public void LoadPlayerPosition(string json)
    {
        JSONObject jsonObject = new JSONObject(json);
        posText.text = jsonObject["position"].str;
    }
    public void LoadData(string json)
    {
        int counter = 0;
        JSONObject jsonObject = new JSONObject(json);
        foreach (LeaderboardRow row in rows)
        {

            // Rows are filled from the JSON array in order and ranked counter+1, with the first
            // entry as "1". Rows past the array's end show "-", and entries past the last row are
            // not shown.
            if (counter < jsonObject.Count)
            {
                row.SetData((string.Empty + (counter + 1)), jsonObject[counter]["nickname"].str, jsonObject[counter]["score"].str);
            }
            else
            {
                row.SetData("-", "-", "-");
            }
            counter++;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetCurrentGameMode()
    {
        gameModeText.text = gamemodes[currentGamemode].ToUpper();

        GameMode gm = new GameMode();
        gm.name = gamemodes[currentGamemode];
        ptsText.text = string.Empty + gm.record;
        leaderboard.Refresh(this, gamemodes[currentGamemode].ToLower(), gm.record);
    }

    public void nextGameMode()
    {
        currentGamemode++;
        // Wraps around in both directions; with three modes, next from 2 goes to 0 and previous
        // from 0 goes to 2.
        if (currentGamemode >= gamemodes.Length) currentGamemode = 0;
        SetCurrentGameMode();
    }
    public void previusGameMode()
    {
        currentGamemode--;
        if (currentGamemode < 0) currentGamemode = gamemodes.Length - 1;
        SetCurrentGameMode();
    }
}
