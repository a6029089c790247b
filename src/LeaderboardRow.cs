/*
 * Represents one leaderboard line; SetData writes the rank, nickname and points strings into its
 * three Text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardRow : MonoBehaviour
{
    public Text posText;
    public Text nickText;
    public Text ptsText;

    public void SetData(string pos, string nick, string pts)
    {
        posText.text = pos;
        nickText.text = nick;
        ptsText.text = pts;
    }
}
