// Stand-in for TMPro.TMP_TextInfo (TextMeshPro).
namespace TMPro
{
    public class TMP_TextInfo
    {
        public int characterCount;
    }
}
