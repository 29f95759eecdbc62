// Stand-in for UnityEngine.GUITexture (Unity engine, removed in Unity 2019.3): plain state.
namespace UnityEngine
{
    public class GUITexture : Behaviour
    {
    }
}
