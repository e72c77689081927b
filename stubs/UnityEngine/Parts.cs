// A stand-in for the Unity engine, not the engine: renderers, text, sound, colliders, the particle
// emitter, the GUI, input, the screen, the application and PlayerPrefs, done plainly: nothing is
// drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.material = new Material { color = material.color };
            return copy;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class TextAsset : Object
    {
        public readonly string text;
        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>A blank placeholder: only its name.</summary>
    public class Texture : Object { }

    /// <summary>A blank placeholder: only its name, which the screen shows beside a label.</summary>
    public class GUIStyle
    {
        public string name;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool mute;
        float playedAt = float.NegativeInfinity;

        public bool isPlaying => Time.time < playedAt + (clip ? clip.length : 0);
        public void Play() => playedAt = Time.time;
        public void Stop() => playedAt = float.NegativeInfinity;
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>A box round the object's position.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        Vector3 Min => transform.position - size * 0.5f;
        Vector3 Max => transform.position + size * 0.5f;

        internal bool Overlaps(Collider o) =>
            Enumerable.Range(0, 3).All(i => Min[i] <= o.Max[i] && o.Min[i] <= Max[i]);

        internal bool Holds(Vector3 p) => Enumerable.Range(0, 3).All(i => Min[i] <= p[i] && p[i] <= Max[i]);

        /// <summary>How far along the ray the box lies, or null.</summary>
        internal float? Hit(Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-6f)
                {
                    if (origin[i] < Min[i] || origin[i] > Max[i]) return null;
                    continue;
                }
                float a = (Min[i] - origin[i]) / direction[i], b = (Max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : (float?)null;
        }
    }

    /// <summary>Each emitted particle strikes the nearest collider on its straight path within
    /// velocity x maxEnergy, which gets OnParticleCollision(the emitter's object).</summary>
    public class ParticleEmitter : Component
    {
        public float minEnergy, maxEnergy;
        public bool emit;
        public Vector3 worldVelocity;

        public void Emit(int count)
        {
            var hit = Physics.Nearest(transform.position, worldVelocity, worldVelocity.magnitude * maxEnergy);
            for (int i = 0; hit != null && i < count; i++) Engine.Send(hit.gameObject, "OnParticleCollision", gameObject);
        }
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;

        /// <summary>Stand-in only: what this frame drew, each item with its place on the screen.</summary>
        public static readonly List<string> drawn = new List<string>();

        /// <summary>Stand-in only: where the player dragged a slider, by its number in drawing order from 1;
        /// it takes effect in the next frame.</summary>
        public static readonly Dictionary<int, float> drags = new Dictionary<int, float>();

        static Vector2 group;
        static int sliders;

        internal static void Clear()
        {
            drawn.Clear();
            group = Vector2.zero;
            sliders = 0;
        }

        static void Draw(string item, Rect position)
        {
            var p = matrix.MultiplyPoint(new Vector3(group.x + position.x, group.y + position.y, 0));
            drawn.Add(FormattableString.Invariant($"{item} at ({p.x:0}, {p.y:0})"));
        }

        public static void Label(Rect position, string text, GUIStyle style) =>
            Draw("label " + text + (style?.name == null ? "" : " [" + style.name + "]"), position);
        public static void DrawTexture(Rect position, Texture image) => Draw("texture " + image?.name, position);

        public static void BeginGroup(Rect position, Texture image)
        {
            DrawTexture(position, image);
            group = new Vector2(group.x + position.x, group.y + position.y);
        }

        public static void EndGroup() => group = Vector2.zero;

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            if (drags.TryGetValue(++sliders, out var to)) value = Mathf.Clamp(to, leftValue, rightValue);
            Draw(FormattableString.Invariant($"slider {sliders} {value:0.00}"), position);
            return value;
        }
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;

        /// <summary>Stand-in only: the host holds or lets go a button.</summary>
        public static void SetButton(string buttonName, bool down)
        {
            if (down) held.Add(buttonName);
            else held.Remove(buttonName);
        }

        /// <summary>Stand-in only: the host sets an axis, -1 to 1.</summary>
        public static void SetAxis(string axisName, float value) => axes[axisName] = Mathf.Clamp(value, -1, 1);

        internal static void Clear()
        {
            held.Clear();
            axes.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 800;
        public static int height { get; private set; } = 600;
        public static bool showCursor = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /// <summary>A standalone player.</summary>
    public static class Application
    {
        public static bool isWebPlayer => false;
        public static bool isEditor => false;

        /// <summary>Stand-in only: true once Quit was called; the host ends the run.</summary>
        public static bool hasQuit;

        public static void Quit() => hasQuit = true;
        public static void LoadLevel(string name) => Console.WriteLine("LoadLevel " + name);
    }

    /// <summary>Kept in a plain text file, one key=value a line, at $PLAYERPREFS_FILE or else
    /// ~/.beamcannon-playerprefs.txt.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".beamcannon-playerprefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (var pair in File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).Where(p => p.Length == 2))
                        values[pair[0]] = pair[1];
                return values;
            }
        }

        internal static void Reload() => values = null;

        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;

        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }
}
