// Stand-in for UnityEngine.RectTransform (Unity engine): only its type is used.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
    }
}
