/*
 * Resets the time scale to normal on entering the store, shows the saved coin count (or 0 when
 * none is stored), and loads scenes by name on request.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StoreMenuManager : MonoBehaviour
{
    public TextMeshProUGUI coinText;

    // Use this for initialization
    void Start()
    {
        Time.timeScale = 1;
        if (PlayerPrefs.HasKey(GameStatusSystem.COINS))
        {
            coinText.text = "" + PlayerPrefs.GetInt(GameStatusSystem.COINS);
        }
        else
        {
            coinText.text = "0";
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GoToScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
