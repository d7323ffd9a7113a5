// Stand-in of Unity's art, sound and rendering components: blank placeholders with a name; nothing
// is drawn or heard.
namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;

        public void Play()
        {
        }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Camera : Behaviour
    {
    }
}
