// Stands in for UnityEngine.UI.Button: whether it can be pressed. It has no onClick; the host calls
// the game's methods directly.
namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }
}
