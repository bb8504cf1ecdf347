// Stand-in for the Unity engine's UI: only the fields that src/ uses; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        public float maxValue;
        public float value;
    }

    public class Button : Component
    {
    }
}
