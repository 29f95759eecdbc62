// Stand-in for UnityEngine.Input (Unity engine): touches and keys that the host (or a test) feeds for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Input
    {
        static List<Touch> next = new List<Touch>();
        static List<Touch> current = new List<Touch>();
        static HashSet<KeyCode> keysNext = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        public static int touchCount { get { return current.Count; } }
        public static Touch[] touches { get { return current.ToArray(); } }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        // Host-facing: a finger touches the screen at this point in the next frame.
        public static void AddTouch(float x, float y)
        {
            next.Add(new Touch(TouchPhase.Began, new Vector2(x, y)));
        }

        // Host-facing: a key is released in the next frame.
        public static void ReleaseKey(KeyCode key)
        {
            keysNext.Add(key);
        }

        internal static void BeginFrame()
        {
            current = next;
            next = new List<Touch>();
            keysUp = keysNext;
            keysNext = new HashSet<KeyCode>();
        }

        internal static void Clear()
        {
            next.Clear();
            current.Clear();
            keysNext.Clear();
            keysUp.Clear();
        }
    }
}
