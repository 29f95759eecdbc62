// Stand-ins for the Unity engine enums that the scripts name (Unity engine).
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    /// <summary>
    /// Escape is 1 here, but 27 in Unity's KeyCode.
    /// </summary>
    public enum KeyCode { None, Escape }

    public enum TextureFormat { RGB24 }
}
