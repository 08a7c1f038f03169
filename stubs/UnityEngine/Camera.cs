// Stands in for UnityEngine.Camera: nothing is rendered; Camera.main finds the active camera tagged "MainCamera".
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineLoop.SceneObjects())
                {
                    if (go.activeInHierarchy && go.tag == "MainCamera")
                    {
                        Camera camera = go.GetComponent<Camera>();
                        if (camera is not null && camera.isEnabled)
                        {
                            return camera;
                        }
                    }
                }
                return null;
            }
        }
    }
}
