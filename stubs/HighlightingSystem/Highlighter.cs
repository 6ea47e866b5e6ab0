// Stand-in for the HighlightingSystem package (object outlines): the scripts only name its namespace; nothing is drawn.
namespace HighlightingSystem
{
    public class Highlighter : UnityEngine.MonoBehaviour { }
}
