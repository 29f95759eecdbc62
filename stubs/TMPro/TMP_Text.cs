// Stand-in for TMPro.TMP_Text (TextMeshPro): plain text state; the mesh is one character per letter.
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : Graphic
    {
        public string text { get; set; }
        public float fontSize { get; set; } = 36;
        public bool enableWordWrapping { get; set; }
        public TextAlignmentOptions alignment { get; set; }
        public int maxVisibleCharacters { get; set; } = 99999;
        public TMP_TextInfo textInfo { get; } = new TMP_TextInfo();

        public void ForceMeshUpdate(bool ignoreActiveState = false, bool forceTextReparsing = false)
        {
            textInfo.characterCount = text == null ? 0 : text.Length;
        }
    }
}
