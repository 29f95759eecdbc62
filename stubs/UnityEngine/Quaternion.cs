// Stand-in for UnityEngine.Quaternion (Unity engine): the scripts only pass the identity.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }
}
