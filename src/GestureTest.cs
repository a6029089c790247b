/*
 * Forwards recognized gestures to the game manager by subscribing to a static recognition event
 * while enabled, and unsubscribes on disable and destroy. Only results scoring above 0.1 are
 * passed on, by name. OnGUI draws the sign string in red at the top right, with font size and area
 * scaled to the screen height.
 */
using UnityEngine;

public class GestureTest : MonoBehaviour
{
  public GameManager gameManager;

  string sign = string.Empty;

  // Start is called before the first frame update
  void Start()
  {

  }

  // Update is called once per frame
  void Update()
  {

  }

  void OnGUI()
  {
    int w = Screen.width, h = Screen.height;
    GUIStyle style = new GUIStyle();
    Rect r = new Rect(0, 50, w, h * 2 / 100);

    style.alignment = TextAnchor.UpperRight;
    style.fontSize = h * 4 / 100;
    style.normal.textColor = new Color(1f, 0f, 0f, 1.0f);
    GUI.Label(r, sign, style);
  }

  void OnGestureRecognition(GestureRecognizer.Gesture g, GestureRecognizer.Result r)
  {
    if (r.Score > 0.1f)
    {
        gameManager.makeGesture(r.Name);
    }
  }

  void OnEnable()
  {
    GestureRecognizer.GestureBehaviour.OnGestureRecognition += OnGestureRecognition;
  }

  void OnDisable()
  {
    GestureRecognizer.GestureBehaviour.OnGestureRecognition -= OnGestureRecognition;
  }

  void OnDestroy()
  {
    GestureRecognizer.GestureBehaviour.OnGestureRecognition -= OnGestureRecognition;
  }
}
