// Stands in for Unity's Sprite and TextAsset assets. A sprite has only its name here (no image data).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Sprite()
        {
        }

        // Stand-in only: a sprite of that name (Resources.Load<Sprite> makes them from PNG files).
        public static Sprite Create(string name)
        {
            return new Sprite { name = name };
        }
    }

    public class TextAsset : Object
    {
        private readonly string content;

        public TextAsset(string text)
        {
            content = text;
        }

        public string text
        {
            get { return content; }
        }

        public override string ToString()
        {
            return content;
        }
    }
}
