using UnityEngine;

// This class handles resizing of UI elements dynamically
public class A_UiBase : MonoBehaviour
{
    // The width and the height that we designed the UI for
    protected const float DEFAULT_WIDTH  = 1920f;
    protected const float DEFAULT_HEIGHT = 1080f;

    // Determines if the screen is in portrait orientation.
    protected bool bIsScreenPortrait;

    // The dimension of the screen background. Black bars may be on left and right sides.
    // if device is TV, will be centered vertically but not resized. Parameter is
    // used meaningfully only when screen is portrait (tv, tablet)
    protected Rect ScreenBackgroundRect(bool bIsPretty = false)
    {
        // The rect is as wide as a 16:9 frame at the current height. On 1024x768 the width is
        // 1365.3, and bIsPretty gives x = -170.7, overflowing both sides equally.
        float xPos = (bIsPretty) ? (Screen.width - Y(DEFAULT_WIDTH)) / 2f : 0f;
        return new Rect(xPos, 0, X(DEFAULT_WIDTH, true), Screen.height);
    }

    // The dimension of the screen background. No black bars in this rect,
    // it is set perfectly according to screen size.
    protected Rect BackgroundRect()
    {
        return new Rect(0, 0, Screen.width, Screen.height);
    }

    // Converts the width on default to scale on screen. Always do this to your
    // Rects on GUI.
    public float X(float x_for_defaultWidth, bool bKeepAspectRatio = false)
    {
        if (bKeepAspectRatio)
        {
            return Y(x_for_defaultWidth);
        }

        return (x_for_defaultWidth * Screen.width / DEFAULT_WIDTH);
    }

    // Converts the height on default to scale on screen. Always do this to your
    // Rects on GUI.
    public float Y(float y_for_defaultHeight)
    {
        // Scales by screen height over 1080. For example, Y(100) on a 720-pixel-tall screen is
        // 66.7.
        return (y_for_defaultHeight * Screen.height / DEFAULT_HEIGHT);
    }

    // Sets a Rect according to actual screen size
    public Rect ScaledRect(float _xPos, float _yPos, float _xWidth, float _yHeight)
    {
        // X and width go through the height scale too, so the layout keeps its aspect ratio.
        float xPos = X(_xPos, true);
        float yPos = Y(_yPos);
        float xWidth = X(_xWidth, true);
        float yHeight = Y(_yHeight);
        return new Rect(xPos, yPos, xWidth, yHeight);
    }

    // Centers given rectangle horizontally, keeping other properties intact
    public Rect CenterRectOnX(Rect rect)
    {
        rect.x = (Screen.width - rect.width) / 2.0f;
        return rect;
    }

    // Returns X position for a given width to center it on the screen
    public float CenteredXPosByWidth(float xWidth)
    {
        return (Screen.width - xWidth) / 2f;
    }

    // Returns Y position for a given height to center it on the screen
    public float CenteredYPosByHeight(float yHeight)
    {
        return (Screen.height - yHeight) / 2f;
    }

    // Scaled
    public int FontSize(float yFontSize)
    {
        // The cast truncates toward zero. For example, FontSize(30) at a 1000-pixel height gives
        // 27 from 27.8.
        return (int) Y(yFontSize);
    }
}
