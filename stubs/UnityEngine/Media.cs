// Stand-in for the engine's animation, audio, light and UI (Animation, AnimationClip, AudioSource,
// AudioClip, Light, UI.Text, UI.Slider, UI.Image, GUI, GUIStyle, Screen): nothing is drawn or
// heard here; each keeps the state its callers read, and a sound played is logged.
namespace UnityEngine
{
    public class AnimationClip : Object
    {
    }

    public class Animation : Component
    {
        string playing;

        public void Play(string animation)
        {
            playing = animation;
        }

        public bool IsPlaying(string name)
        {
            return playing == name;
        }

        public void Stop()
        {
            playing = null;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float pitch = 1f;

        public bool isPlaying { get { return false; } }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(name + " plays " + (clip == null ? "no clip" : clip.name));
        }
    }

    public class Light : Component
    {
        public float intensity = 1f;
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style)
        {
        }
    }

    public static class Screen
    {
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// value stays between minValue and maxValue.
    /// </summary>
    public class Slider : Component
    {
        float min;
        float max = 1f;
        float current;

        public float minValue { get { return min; } set { min = value; this.value = current; } }
        public float maxValue { get { return max; } set { max = value; this.value = current; } }
        public float value { get { return current; } set { current = Mathf.Clamp(value, min, max); } }
    }
}
