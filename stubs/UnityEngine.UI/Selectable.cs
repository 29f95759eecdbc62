// Stand-in for UnityEngine.UI.Selectable (Unity UI): plain state.
namespace UnityEngine.UI
{
    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }
}
