// Stand-in for the SVGImporter package's components (not the real package): plain components that
// keep the values the scripts set; nothing is drawn.
using UnityEngine;

namespace SVGImporter
{
    public class SVGImage : MonoBehaviour, IRectTransformComponent
    {
        public Color color { get; set; } = Color.white;
    }

    public class SVGFrameAnimator : MonoBehaviour
    {
        public int frameIndex { get; set; }
    }
}
