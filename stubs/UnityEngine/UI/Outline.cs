// Stands in for UnityEngine.UI.Outline: the outline's color; nothing is drawn.
namespace UnityEngine.UI
{
    public class Outline : MonoBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}
