// Stand-in for Unity's UI components: the fields that the game's scripts read and set, and nothing drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Scrollbar : Component
    {
        public float value;
    }
}
