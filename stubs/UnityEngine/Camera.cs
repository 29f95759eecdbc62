// Stand-in for UnityEngine.Camera (Unity engine): screen and world points are the same here (1 unit = 1 px).
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        static Camera mainCamera;

        public static Camera main { get { return mainCamera ?? (mainCamera = new Camera()); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position;
        }
    }
}
