// Stand-in for UnityEngine.Screen (Unity engine): a phone's portrait screen.
namespace UnityEngine
{
    public class Screen
    {
        public static int width { get { return 720; } }
        public static int height { get { return 1280; } }
        public static float dpi { get { return 320; } }
        public static int sleepTimeout { get; set; }
    }
}
