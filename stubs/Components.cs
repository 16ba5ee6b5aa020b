// Stand-in for the Unity engine: the built-in components, settings and services that the
// scripts use. They hold their values; sound, light and pictures are not rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 1,
        FreezeRotation = 2
    }

    // Plain physics: velocity, drag and gravity onto the ground at y = 0; no collision response.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        public void AddForce(Vector3 force)
        {
            velocity += force / mass * Time.deltaTime;
        }

        internal void step()
        {
            if (isKinematic)
            {
                return;
            }
            if ((constraints & RigidbodyConstraints.FreezePosition) != 0)
            {
                velocity = Vector3.zero;
                return;
            }
            if (useGravity)
            {
                velocity.y -= 9.81f * Time.deltaTime;
            }
            velocity *= Math.Max(0, 1 - drag * Time.deltaTime);
            Vector3 p = transform.position + velocity * Time.deltaTime;
            if (p.y < 0)
            {
                // A body that comes down onto the ground stops there; one on it keeps sliding.
                velocity = transform.position.y > 0 ? Vector3.zero : new Vector3(velocity.x, 0, velocity.z);
                p.y = 0;
            }
            transform.position = p;
        }
    }

    // A sphere of the given radius around its object.
    public class Collider : Component
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public static class RenderSettings
    {
        public static float fogDensity;
        public static Color fogColor;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
        internal readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Vector4 GetVector(string name)
        {
            return vectors.GetValueOrDefault(name);
        }

        public void SetVector(string name, Vector4 value)
        {
            vectors[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.GetValueOrDefault(name);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }
    }

    public static class Shader
    {
        internal static readonly SortedSet<string> keywords = new SortedSet<string>();

        public static void EnableKeyword(string keyword)
        {
            keywords.Add(keyword);
        }

        public static void DisableKeyword(string keyword)
        {
            keywords.Remove(keyword);
        }

        public static bool IsKeywordEnabled(string keyword)
        {
            return keywords.Contains(keyword);
        }
    }

    // One material, shared: material and sharedMaterial are the same.
    public class Renderer : Component
    {
        public Material sharedMaterial;

        public Material material
        {
            get { return sharedMaterial; }
            set { sharedMaterial = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    // Vertices and normals are copied in and out.
    public class Mesh : Object
    {
        Vector3[] meshVertices = new Vector3[0];
        Vector3[] meshNormals = new Vector3[0];

        public Vector3[] vertices
        {
            get { return (Vector3[])meshVertices.Clone(); }
            set { meshVertices = (Vector3[])value.Clone(); }
        }

        public Vector3[] normals
        {
            get { return (Vector3[])meshNormals.Clone(); }
            set { meshNormals = (Vector3[])value.Clone(); }
        }
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.GetValueOrDefault(name);
        }
    }

    public class AudioClip : Object
    {
    }

    // Playing writes "play" and the clip's name.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Engine.output.WriteLine("play " + (clip == null ? "" : clip.name));
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.output.WriteLine(message);
        }
    }

    // A fixed step of 0.02 s a frame.
    public static class Time
    {
        public static float deltaTime
        {
            get { return 0.02f; }
        }

        public static float time
        {
            get { return (float)Engine.seconds; }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    public enum KeyCode
    {
        E,
        I,
        J,
        Escape,
        Alpha9
    }

    // Keys by the names the scripts use ("e", "space", "escape", "9"); the typed commands press
    // and hold them.
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();
        static HashSet<string> up = new HashSet<string>();
        internal static HashSet<string> pressNext = new HashSet<string>();
        internal static HashSet<string> releaseNext = new HashSet<string>();
        internal static float scrollNext;

        public static Vector2 mouseScrollDelta { get; private set; }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(keyName(key));
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(keyName(key));
        }

        public static float GetAxis(string axisName)
        {
            return GetAxisRaw(axisName);
        }

        // -1, 0 or 1 from the held keys.
        public static float GetAxisRaw(string axisName)
        {
            string plus = axisName == "Horizontal" ? "d" : "w";
            string minus = axisName == "Horizontal" ? "a" : "s";
            string arrowPlus = axisName == "Horizontal" ? "right" : "up";
            string arrowMinus = axisName == "Horizontal" ? "left" : "down";
            float value = 0;
            if (held.Contains(plus) || held.Contains(arrowPlus))
            {
                value += 1;
            }
            if (held.Contains(minus) || held.Contains(arrowMinus))
            {
                value -= 1;
            }
            return value;
        }

        static string keyName(KeyCode key)
        {
            return key.ToString().Replace("Alpha", "").ToLowerInvariant();
        }

        internal static void nextFrame()
        {
            down = pressNext;
            up = releaseNext;
            held.UnionWith(down);
            held.ExceptWith(up);
            pressNext = new HashSet<string>();
            releaseNext = new HashSet<string>();
            mouseScrollDelta = new Vector2(0, scrollNext);
            scrollNext = 0;
        }

        internal static void reset()
        {
            held.Clear();
            pressNext.Clear();
            releaseNext.Clear();
            scrollNext = 0;
            nextFrame();
        }
    }
}
