// Stand-in for UnityEngine.Animator (Unity engine): nothing is animated.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public void SetFloat(string name, float value)
        {
        }

        public void SetTrigger(string name)
        {
        }
    }
}
