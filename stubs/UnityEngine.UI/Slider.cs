// Stand-in for UnityEngine.UI.Slider (Unity UI): plain state.
namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public float maxValue { get; set; } = 1;
        /// <summary>
        /// Not clamped to maxValue here, unlike Unity's Slider.
        /// </summary>
        public float value { get; set; }
    }
}
