// Stand-in for Unity's engine services and built-in components that the game calls: Time,
// Application, Screen, Input, Debug, PlayerPrefs (a JSON file), GUI, Camera, meshes, renderers,
// colliders, Animation, ParticleSystem. Plain: nothing is drawn, played or simulated. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1f;
        public static float time;
    }

    public enum LogType { Log, Exception }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Log(string message, string stackTrace, LogType type) => logMessageReceived?.Invoke(message, stackTrace, type);
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values here, whereas Unity reports the size of the actual window or
        /// display, which can change while the game runs.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Application.Log(message?.ToString() ?? "Null", string.Empty, LogType.Log);
        public static void LogException(Exception e) => Application.Log(e.GetType().Name + ": " + e.Message, e.StackTrace, LogType.Exception);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>The player's input, set by whoever drives the loop (example/ or a test).</summary>
    public static class Input
    {
        static bool mouseHeld;
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 can read as held here, whereas Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static void SetMouse(Vector3 position, bool held)
        {
            mousePosition = position;
            mouseHeld = held;
        }
    }

    /// <summary>Keys kept in a JSON file: the PLAYERPREFS_FILE setting, else playerprefs.json here.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";

        public static string path
        {
            get => file;
            set { file = value; values = null; }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                        values[p.Key] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static string GetString(string key) => Values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        public static int GetInt(string key) => Values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void SetInt(string key, int value) => Values[key] = value;
        /// <summary>
        /// Nothing reaches the file until Save or DeleteAll is called, whereas Unity also writes
        /// PlayerPrefs out by itself when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllText(file, JsonSerializer.Serialize(Values));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }
    }

    public enum TextAnchor { UpperLeft, UpperRight }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public static class GUI
    {
        /// <summary>The labels drawn in this frame's OnGUI calls.</summary>
        public static readonly List<string> labels = new List<string>();
        /// <summary>
        /// This only records the text, ignoring the position and style and drawing nothing, unlike
        /// Unity's GUI.Label.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => labels.Add(text);
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public static Camera main => Host.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        /// <summary>The ray from the camera through a screen pixel (y from the bottom).</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float nx = 2f * position.x / Screen.width - 1f, ny = 2f * position.y / Screen.height - 1f;
            Vector3 local = new Vector3(nx * tan * Screen.width / Screen.height, ny * tan, 1f);
            // The ray starts at the camera's own position here, whereas Unity's starts on the near
            // clip plane.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Canvas : Behaviour
    {
        public float scaleFactor = 1f;
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Mesh : Object
    {
        public Vector3[] normals = new Vector3[0];
        List<int[]> subMeshes = new List<int[]> { new int[0] };

        public Mesh(string name = "Mesh") { this.name = name; }

        public int subMeshCount => subMeshes.Count;
        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();

        /// <summary>
        /// A submesh index past the end adds empty submeshes here, whereas Unity rejects such an
        /// index with an error and leaves the mesh as it was.
        /// </summary>
        public void SetTriangles(int[] triangles, int submesh)
        {
            while (subMeshes.Count <= submesh) subMeshes.Add(new int[0]);
            subMeshes[submesh] = (int[])triangles.Clone();
        }

        internal Mesh Copy() => new Mesh(name + " Instance")
        {
            normals = (Vector3[])normals.Clone(),
            subMeshes = subMeshes.Select(t => (int[])t.Clone()).ToList(),
        };
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        bool ownMesh;

        /// <summary>As in Unity, the first read gives this filter its own copy of the shared mesh.</summary>
        public Mesh mesh
        {
            get
            {
                if (!ownMesh && sharedMesh != null) { sharedMesh = sharedMesh.Copy(); ownMesh = true; }
                return sharedMesh;
            }
        }
    }

    public class Renderer : Component
    {
        public Material material;
        public bool enabled { get => enabledState; set => enabledState = value; }
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A box around the object's position (rotation and scale are not applied).</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled { get => enabledState; set => enabledState = value; }
        internal virtual bool HasBounds => true;
        internal virtual Vector3 Size => Vector3.zero;

        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 s = (Size + other.Size) / 2f;
            return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal override Vector3 Size => size;
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        internal override Vector3 Size => new Vector3(radius * 2, height, radius * 2);
    }

    /// <summary>Holds its mesh only; it takes no part in trigger overlaps here.</summary>
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        internal override bool HasBounds => false;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        /// <summary>The clip last asked for.</summary>
        public string playing;

        /// <summary>
        /// This always returns true and only records the name, whereas Unity plays the clip and
        /// returns false when the Animation has no clip of that name.
        /// </summary>
        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            playing = animation;
            return true;
        }
    }
}
