// Stands in for UnityEngine.UI.Graphic, the base of Text and Image: only its color; nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
}
