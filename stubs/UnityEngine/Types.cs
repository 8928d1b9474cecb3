// Stand-in for Unity's value types, assets and scene components: Color, Vector2/3, Mathf, Ray,
// RaycastHit, Physics, Camera, Collider, Sprite, Material, AudioClip, AudioSource, Animator and
// the renderers. Nothing is drawn or heard; each keeps the state that the game reads.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's value types, assets and scene components as plain fields that the game
    /// reads, with raycasts answered from the collider that was tapped this frame.
    /// </summary>
    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black
        {
            get { return new Color(0, 0, 0); }
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the collider that this frame's tap landed on, if it is still active.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // The ray and maxDistance are ignored: unlike Unity's physics query, the hit is
            // whichever collider was tapped this frame.
            hitInfo = new RaycastHit();
            Collider tapped = Input.TappedCollider;
            if (tapped == null || !tapped.enabled || !tapped.gameObject.activeInHierarchy)
            {
                return false;
            }
            hitInfo.collider = tapped;
            return true;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Camera : Behaviour
    {
        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }

        public static Camera main
        {
            // Any active Camera is returned, with no check for the MainCamera tag that Unity
            // requires.
            get { return FindObjectOfType<Camera>(); }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = position };
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        private float stopsAt;

        public AudioClip clip;

        /// <summary>
        /// A looping source plays until stopped; any other plays for one second of game time.
        /// </summary>
        public bool loop;

        public bool isPlaying
        {
            get { return stopsAt > Time.time; }
        }

        public void Play()
        {
            // A non-looping source plays for one second of game time whatever the clip's length,
            // where Unity plays the whole clip.
            stopsAt = loop ? float.MaxValue : Time.time + 1f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("AudioSource -> " + name + " plays " + (clip == null ? "nothing" : clip.name));
            stopsAt = Time.time + 1f;
        }

        public void Pause()
        {
            // Pause here stops the source outright; in Unity a paused source keeps its place for
            // UnPause.
            stopsAt = 0;
        }

        public void Stop()
        {
            stopsAt = 0;
        }
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, object> Parameters = new SortedDictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            Parameters[name] = value;
        }

        public void SetFloat(string name, float value, float dampTime, float deltaTime)
        {
            Parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            Parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            Parameters[name] = value;
        }

        public float GetFloat(string name)
        {
            object value;
            return Parameters.TryGetValue(name, out value) ? (float)value : 0f;
        }

        public int GetInteger(string name)
        {
            object value;
            return Parameters.TryGetValue(name, out value) ? (int)value : 0;
        }

        public bool GetBool(string name)
        {
            object value;
            return Parameters.TryGetValue(name, out value) && (bool)value;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }
}
