// Stand-in for the game engine's rendering (not the real engine): nothing is drawn; the values the
// scripts set are kept so that they can be read back. The camera is orthographic.
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// The camera is always orthographic with a half-height of 5 world units that cannot be
        /// changed, whereas the engine's camera has a settable orthographicSize and can be
        /// perspective.
        /// </summary>
        private const float OrthographicSize = 5f;

        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;

        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                return GameObject.FindGameObjectsWithTag("MainCamera")
                    .SelectMany(go => go.components.OfType<Camera>().Where(c => c.enabled))
                    .FirstOrDefault();
            }
        }

        private Vector2 Extent { get { return new Vector2(2f * OrthographicSize * Screen.width / Screen.height, 2f * OrthographicSize); } }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 e = Extent;
            var local = new Vector3((position.x / Screen.width - 0.5f) * e.x, (position.y / Screen.height - 0.5f) * e.y, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector2 e = Extent;
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(local.x / e.x + 0.5f, local.y / e.y + 0.5f, local.z);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class Sprite : Object { }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public sealed class ParticleSystem : Component
    {
        public float startSpeed { get; set; } = 5f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
