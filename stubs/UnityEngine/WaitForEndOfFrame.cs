// Stand-in for UnityEngine.WaitForEndOfFrame (Unity engine): resumes at the end of the current frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame : YieldInstruction
    {
    }
}
