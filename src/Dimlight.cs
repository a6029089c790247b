using UnityEngine;
using UnityEngine.UI;

public class Dimlight : MonoBehaviour
{
    private Image image;
    public float time = 3;

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        image = GetComponent<Image>();
        // Starting at 3 keeps the overlay idle until Dim is called.
        time = 3;
    }

    // Update is called once per frame
    void Update()
    {
        //for testing:
        print("test dim time=" + time);
        if (time < 3)
        { 
          time += Time.deltaTime;
          print("test in IF");

          // Alpha grows from 0 to 2.5 over three seconds; values above 1 are clamped, so it is
          // fully dark after about 1.2 seconds.
          Color c = new Color(0, 0, 0, ((time / 3) * 2.5f));
          image.color = c;
        
        }

    }

    /// <summary>
    /// Restarts the fade from transparent.
    /// </summary>
    public void Dim() {
        time = 0;
      }
}
