// A stand-in for the Unity engine, not Unity's code: the UI parts that keep what they are given.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
