// Stand-in for UnityEngine.UI.Text (Unity UI): plain state.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text { get; set; }
    }
}
