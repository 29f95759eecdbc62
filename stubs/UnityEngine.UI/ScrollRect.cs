// Stand-in for UnityEngine.UI.ScrollRect (Unity UI): plain state.
namespace UnityEngine.UI
{
    public class ScrollRect : Behaviour
    {
        public RectTransform content { get; set; }
    }
}
