/*
 * Shows a smoothed frame time and frame rate in red in the top-left corner of the screen, drawn
 * with immediate-mode GUI.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour {
    float deltaTime = 0.0f;

    void Update()
    {
        // Exponential moving average: each frame moves 10% of the way toward the latest frame
        // time. For example, 0.020 with a 0.030 frame becomes 0.021, which the label shows as 21.0
        // ms (48 fps).
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }

    void OnGUI()
    {
        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        // Rectangle height and font size scale with screen height, at 2% and 4%.
        Rect rect = new Rect(0, 0, w, h * 2 / 100);
        style.alignment = TextAnchor.UpperLeft;
        style.fontSize = h * 4 / 100;
        style.normal.textColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
        float msec = deltaTime * 1000.0f;
        float fps = 1.0f / deltaTime;
        string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
        GUI.Label(rect, text, style);
    }
}
