// Stand-in for UnityEngine.UI.Button (Unity UI): the host's click honours its interactable state.
namespace UnityEngine.UI
{
    public class Button : Selectable
    {
    }
}
