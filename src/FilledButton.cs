/*
 * Puts a cooldown on a UI button and shows the progress as a radial or linear image fill. A click
 * resets the timer to zero. The button then stays non-interactable while the fill climbs back to
 * full over timeToLoad seconds of scaled time. Restart makes the button ready at once. While
 * disabled is set, the button is held empty and inactive.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilledButton : MonoBehaviour {

    private Button button;

    public Image image;

    public float time;

    public bool disabled;

    public float timeToLoad = 40;

	// Use this for initialization
	void Start () {
        button = GetComponent<Button>();

        button.onClick.AddListener(delegate() {
            onClick();
        });

        // Starting at timeToLoad makes the button usable from the first frame.
        time = timeToLoad;
    }
	
	// Update is called once per frame
	void Update () {

        if (!disabled)
        {
            if (time < timeToLoad)
            {
                button.interactable = false;
                time += Time.deltaTime;
                // With timeToLoad 40, ten seconds after a click the fill is 10 / 40 = 0.25.
                image.fillAmount = time / timeToLoad;
            }
            else
            {
                button.interactable = true;
                image.fillAmount = 1f;
            }
        }
        else
        {
            button.interactable = false;
            time = 0f;
            image.fillAmount = time / timeToLoad;
        }
    }

    public void Restart() {
        time = timeToLoad;
    }

    public void onClick()
    {
        time = 0;
    }
}
