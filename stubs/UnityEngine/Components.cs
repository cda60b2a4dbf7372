// Stand-in for the Unity engine: assets and plain components that only hold what the scripts set (rendering, particles, audio, camera, physics).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(Material source)
        {
            // Copies only the name, colour and offset; Unity's copy constructor copies every
            // property of the source, such as its shader and textures.
            name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Font : Object
    {
        public Material material = new Material();
    }

    public class TextAsset : Object { }

    public class AudioClip : Object
    {
        /// Seconds; stays 0 (no clip has sound here).
        public float length;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Font font = new Font { name = "Arial" };
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        [System.NonSerialized] bool instanced;

        /// As in Unity: the first read gives this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!instanced)
                {
                    sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
                    instanced = true;
                }
                return sharedMaterial;
            }
            set { sharedMaterial = value; instanced = true; }
        }
    }

    public class TrailRenderer : Renderer { }
    public class ParticleRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        /// <summary>
        /// Does nothing here; Unity sets the line's start and end colours.
        /// </summary>
        public void SetColors(Color start, Color end) { }
    }

    public class ParticleEmitter : Component
    {
        public bool enabled = true;
        public bool emit = true;
        public float minSize, maxSize, minEnergy, maxEnergy, minEmission, maxEmission;
        public Vector3 worldVelocity, localVelocity, rndVelocity;
        public float emitterVelocityScale, angularVelocity, rndAngularVelocity;
        public bool rndRotation;
    }

    public class ParticleAnimator : Component
    {
        public Vector3 worldRotationAxis, localRotationAxis, rndForce, force;
        public float sizeGrow;
    }

    public class Light : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public bool isPlaying;
        /// <summary>
        /// Stays true until Pause, since nothing ends a clip here; in Unity isPlaying is read-only
        /// and turns false when a non-looping clip finishes.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Pause() => isPlaying = false;
    }

    /// A camera at transform.position looking along +z; 100 screen pixels are one world unit.
    public class Camera : Behaviour
    {
        const float UnitsPerPixel = 0.01f;
        Vector3 Pos => transform != null ? transform.position : Vector3.zero;

        public Ray ScreenPointToRay(Vector3 p) => new Ray(
            new Vector3(Pos.x + (p.x - Screen.width / 2f) * UnitsPerPixel, Pos.y + (p.y - Screen.height / 2f) * UnitsPerPixel, Pos.z),
            Vector3.forward);

        public Vector3 WorldToScreenPoint(Vector3 w) => new Vector3(
            (w.x - Pos.x) / UnitsPerPixel + Screen.width / 2f, (w.y - Pos.y) / UnitsPerPixel + Screen.height / 2f, w.z - Pos.z);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) => origin + direction * distance;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        /// Every active, enabled Collider whose box (position +- size/2 in x and y) holds the ray's x, y
        /// and whose z lies in [origin.z, origin.z + maxDistance]; nearest first.
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in EngineLoop.components.OfType<Collider>())
            {
                if (!c || !c.enabled || c.gameObject == null || !c.gameObject.activeInHierarchy) continue;
                Vector3 p = c.transform.position;
                Vector3 o = ray.origin;
                // Only the ray's origin is tested and its direction is taken as +z; Unity casts
                // along the ray's real direction and returns hits in no set order.
                if (System.Math.Abs(o.x - p.x) > c.size.x / 2 || System.Math.Abs(o.y - p.y) > c.size.y / 2) continue;
                if (p.z < o.z || p.z > o.z + maxDistance) continue;
                hits.Add(new RaycastHit { collider = c, distance = p.z - o.z });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        /// Box size for Physics.RaycastAll (x and y around transform.position).
        public Vector3 size = Vector3.one;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }
}
