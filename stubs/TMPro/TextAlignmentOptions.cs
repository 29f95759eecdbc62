// Stand-in for TMPro.TextAlignmentOptions (TextMeshPro).
namespace TMPro
{
    /// <summary>
    /// Only TopLeft exists here, whereas TextMeshPro defines many more alignments.
    /// </summary>
    public enum TextAlignmentOptions { TopLeft }
}
