/*
 * Drives the main menu: it sends the player to the New Game scene when no nickname is stored, then
 * restores the last chosen game mode from PlayerPrefs and shows its name, record and icons. Next
 * and previous cycle the index around the gameModes array, and every change goes through
 * SetCurrentGameMode, which also saves it. Starting a game stores the mode name in lower case and
 * loads the Arcade scene.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    public TextMeshProUGUI hightScoreText;
    public TextMeshProUGUI gameModeNameText;
    public Button gameModeButton;
    public Dimlight dimlight;
    public GameMode[] gameModes;
    public int currentGameMode;

    void Start()
    {
        if (!PlayerPrefs.HasKey("nickname"))
        {
            SceneManager.LoadScene("New Game");
        }
        if (PlayerPrefs.HasKey("current_gamemode"))
        {
            currentGameMode = PlayerPrefs.GetInt("current_gamemode");
        }
        SetCurrentGameMode();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void NextGameMode()
    {
        currentGameMode++;
        // Wraps past the end, e.g. with 3 modes index 3 becomes 0.
        if (currentGameMode >= gameModes.Length)
        {
            currentGameMode = 0;
        }
        SetCurrentGameMode();
    }

    public void PreviousGameMode()
    {
        currentGameMode--;
        if (currentGameMode < 0)
        {
            currentGameMode = gameModes.Length - 1;
        }
        SetCurrentGameMode();
    }

    private void SetCurrentGameMode()
    {
        // Saved on every change so Start can restore it next time.
        PlayerPrefs.SetInt("current_gamemode", currentGameMode);
        gameModeNameText.SetText(gameModes[currentGameMode].name);
        hightScoreText.SetText("" + gameModes[currentGameMode].record);
        SpriteState spriteState = new SpriteState();
        spriteState.disabledSprite = gameModes[currentGameMode].iconPressed;
        spriteState.highlightedSprite = gameModes[currentGameMode].iconPressed;
        spriteState.pressedSprite = gameModes[currentGameMode].iconPressed;
        gameModeButton.spriteState = spriteState;
        gameModeButton.image.sprite = gameModes[currentGameMode].iconNormal;
    }

    public void StartArcadeGame()
    {
        // The adventure mode is not started from here, so the call returns without doing anything
        // for it.
        if(gameModes[currentGameMode].name.ToLower() == "adventure")
        {
            return;
        }
        PlayerPrefs.SetString("gamemode", gameModes[currentGameMode].name.ToLower());
        dimlight.Dim();
        SceneManager.LoadSceneAsync("Arcade");
    }

    public void GoToScene(string sceneName)
    {
        SceneManager.LoadSceneAsync(sceneName);
    }
}
