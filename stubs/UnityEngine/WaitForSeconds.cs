// Stand-in for UnityEngine.WaitForSeconds (Unity engine): waits in scaled game time.
namespace UnityEngine
{
    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
