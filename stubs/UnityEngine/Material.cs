// Stand-in for UnityEngine.Material (Unity engine): plain state.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }
}
