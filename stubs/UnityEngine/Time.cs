// Stand-in for UnityEngine.Time (Unity engine): the frame clock that Engine.Step advances.
namespace UnityEngine
{
    public class Time
    {
        public static float timeScale { get; set; } = 1;

        // Real time: it goes on at timeScale 0.
        public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
    }
}
