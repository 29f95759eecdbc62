// Stand-in for UnityEngine.WaitUntil (Unity engine): waits until the condition holds, checked once a frame.
using System;

namespace UnityEngine
{
    public class WaitUntil : YieldInstruction
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
