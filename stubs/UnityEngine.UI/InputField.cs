// Stand-in for UnityEngine.UI.InputField (Unity UI): only its type is used.
namespace UnityEngine.UI
{
    public class InputField : Selectable
    {
    }
}
