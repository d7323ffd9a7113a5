// Stand-in of Unity's immediate GUI and of uGUI's Text: nothing is rendered; each call is recorded
// as a line of what the frame drew, and a button answers this frame's click (EngineHost).
namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperCenter,
        UpperRight,
        MiddleCenter,
        LowerCenter,
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name = string.Empty;
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static Color color = Color.white;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            EngineHost.Draw("Label", text, style.name, position);
        }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            EngineHost.Draw("Button", text, style.name, position);
            return EngineHost.Clicked(position);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            EngineHost.Draw("Texture", string.Empty, image.name, position);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }
}
