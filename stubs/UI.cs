// Stand-in for the game engine's UI package (not the real engine): components keep the values the
// scripts set so that they can be read back; nothing is laid out or drawn. Adding one to a GameObject
// gives it a RectTransform.
namespace UnityEngine
{
    internal interface IRectTransformComponent { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour, IRectTransformComponent
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour, IRectTransformComponent
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class Button : MonoBehaviour, IRectTransformComponent { }

    public class Slider : MonoBehaviour, IRectTransformComponent
    {
        private const float MinValue = 0f;
        private float valueField, maxValueField = 1f;

        // Kept within [0, maxValue], as the engine's slider clamps it.
        public float value { get { return valueField; } set { valueField = Mathf.Max(MinValue, Mathf.Min(maxValueField, value)); } }
        public float maxValue { get { return maxValueField; } set { maxValueField = value; this.value = valueField; } }
    }
}
