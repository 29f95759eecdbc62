// Stand-in for UnityEngine.Touch (Unity engine).
namespace UnityEngine
{
    public struct Touch
    {
        public Touch(TouchPhase phase, Vector2 position)
        {
            this.phase = phase;
            this.position = position;
        }

        public TouchPhase phase { get; }
        public Vector2 position { get; }
    }
}
