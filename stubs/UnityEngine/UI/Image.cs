// Stands in for UnityEngine.UI.Image: the sprite it shows.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
    }
}
