// Stand-in for UnityEngine.EventSystems.EventSystem (Unity UI): plain state.
namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        /// <summary>
        /// This starts at 0 here, whereas Unity's EventSystem starts at 10 pixels.
        /// </summary>
        public int pixelDragThreshold { get; set; }
    }
}
