// Stand-in for TMPro.TextMeshProUGUI (TextMeshPro, UI text).
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text
    {
    }
}
