// Stand-in for UnityEngine.Coroutine (Unity engine): a running coroutine, as the engine steps it.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string methodName;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal double waitUntilTime;
        internal int yieldFrame;
        internal bool done;
    }
}
