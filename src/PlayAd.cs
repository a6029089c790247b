/*
 * Shows Unity Ads: a plain ad when one is ready, or a rewarded video whose result callback adds
 * coins through gss.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlayAd : MonoBehaviour {
    public GameStatusSystem gss;

    public void ShowAd()
    {
        // If no ad is ready, the call does nothing and nothing is queued.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleRewardedAdResult});
        }
    }
    private void HandleRewardedAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad finished");

                // Only a finished rewarded video pays out, and only when gss is assigned. It loads
                // the coins, adds 1000 and saves, so 250 becomes 1250.
                if (gss != null)
                {
                    int coins = gss.LoadCoins();
                    coins += 1000;
                    gss.SaveCoins(coins);
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                break;
        }
    }
}
