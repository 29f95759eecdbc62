// Stand-in for UnityEngine.UI.Graphic (Unity UI): plain state, nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }
}
