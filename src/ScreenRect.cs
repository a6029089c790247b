using UnityEngine;

/// <summary>
/// The rectangle a UI element covers on the screen, in pixels from the bottom left.
/// </summary>
public struct ScreenRect
{
    public float x;
    public float y;
    public float width;
    public float height;
}

public static class ScreenRectExtensions
{
    /// <summary>
    /// The element's size scaled by the canvas, centred on its position.
    /// </summary>
    public static ScreenRect GetScreenRect(this RectTransform rectTransform, Canvas canvas)
    {
        float scale = canvas != null ? canvas.scaleFactor : 1f;
        ScreenRect r = new ScreenRect();
        r.width = rectTransform.sizeDelta.x * scale;
        r.height = rectTransform.sizeDelta.y * scale;
        r.x = rectTransform.position.x - r.width / 2;
        r.y = rectTransform.position.y - r.height / 2;
        return r;
    }
}
