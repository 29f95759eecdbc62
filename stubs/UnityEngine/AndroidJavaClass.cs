// Stand-in for UnityEngine.AndroidJavaClass (Unity's Android bridge): see AndroidJavaObject.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// Records a new call, though Unity's AndroidJavaClass creates no instance.
        /// </summary>
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
