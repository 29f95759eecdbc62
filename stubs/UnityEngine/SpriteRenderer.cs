// Stand-in for UnityEngine.SpriteRenderer (Unity engine): plain state.
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }
}
