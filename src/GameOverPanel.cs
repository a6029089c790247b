using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameOverPanel : MonoBehaviour
{
    public GameManager gameManager;
    public Text titleText; // optional 
    public Text newRecordText;
    public Text pointsText;

    // Start is called before the first frame update
    void Start()
    {
        // The score is read only once, when the panel first starts.
        pointsText.text = "" + gameManager.points;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadMainMenu()

    {
        SceneManager.LoadScene("Main Menu");
    }


    public void TryAgain()

    {
        // Reloads the Arcade scene from scratch for a fresh run.
        SceneManager.LoadScene("Arcade");
    }


}
