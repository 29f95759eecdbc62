// Stand-in for UnityEngine.YieldInstruction (Unity engine): the base of what a coroutine waits for.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}
