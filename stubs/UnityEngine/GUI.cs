// Stand-in for the Unity engine: immediate-mode GUI (GUI, GUISkin, GUIStyle) and the GUI elements (GUITexture, GUIText).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    /// Nothing is drawn: each call is recorded in drawn with its absolute rect (GUI coordinates:
    /// origin top-left, y down). A Button returns true when pendingClick lies in its absolute rect
    /// and inside the enclosing groups / windows (they clip, as in Unity).
    public static class GUI
    {
        public class Drawn
        {
            public string kind;
            public Rect rect;
            public string text;
        }

        public delegate void WindowFunction(int id);

        public static GUISkin skin = new GUISkin();
        public static Vector2? pendingClick;
        public static List<Drawn> drawn = new List<Drawn>();
        public static List<Drawn> drawnLastFrame = new List<Drawn>();

        static readonly Stack<(Vector2 offset, Rect clip)> groups = new Stack<(Vector2, Rect)>();
        static Vector2 offset;
        static Rect clip = Unclipped;
        static Rect Unclipped => new Rect(-1e9f, -1e9f, 2e9f, 2e9f);

        internal static void BeginOnGUI()
        {
            groups.Clear();
            offset = Vector2.zero;
            clip = Unclipped;
        }

        internal static void ResetState()
        {
            skin = new GUISkin();
            pendingClick = null;
            drawn = new List<Drawn>();
            drawnLastFrame = new List<Drawn>();
            windows.Clear();
            BeginOnGUI();
        }

        static Rect Record(string kind, Rect r, string text)
        {
            var abs = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
            drawn.Add(new Drawn { kind = kind, rect = abs, text = text });
            return abs;
        }

        // As in Unity, the first button under the click takes it (the event is used), so a
        // button drawn in its place in the same pass does not fire too.
        static bool Clicked(Rect abs)
        {
            if (!(pendingClick is Vector2 p && abs.Contains(p) && clip.Contains(p))) return false;
            pendingClick = null;
            return true;
        }

        static string NameOf(Texture t) => t != null ? t.name : null;

        public static void Label(Rect position, string text) => Record("Label", position, text);
        public static void Label(Rect position, string text, GUIStyle style) => Record("Label", position, text);

        public static bool Button(Rect position, string text) => Clicked(Record("Button", position, text));
        public static bool Button(Rect position, string text, GUIStyle style) => Clicked(Record("Button", position, text));
        public static bool Button(Rect position, Texture image) => Clicked(Record("Button", position, NameOf(image)));

        public static void DrawTexture(Rect position, Texture image) => Record("Texture", position, NameOf(image));
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) =>
            Record("Texture", position, NameOf(image));

        public static void BeginGroup(Rect position)
        {
            groups.Push((offset, clip));
            Enter(position);
        }

        public static void EndGroup()
        {
            if (groups.Count > 0) (offset, clip) = groups.Pop();
        }

        static void Enter(Rect position)
        {
            var abs = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
            float x0 = System.Math.Max(clip.xMin, abs.xMin), y0 = System.Math.Max(clip.yMin, abs.yMin);
            float x1 = System.Math.Min(clip.xMax, abs.xMax), y1 = System.Math.Min(clip.yMax, abs.yMax);
            clip = new Rect(x0, y0, System.Math.Max(0, x1 - x0), System.Math.Max(0, y1 - y0));
            offset = new Vector2(abs.x, abs.y);
        }

        static readonly List<(int id, Rect rect, WindowFunction func)> windows = new List<(int, Rect, WindowFunction)>();

        /// Records the window; as in Unity, func(id) is called after the OnGUI that asked for it
        /// returns (EndOnGUI), inside the window's rect.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            Record("Window", clientRect, text);
            windows.Add((id, clientRect, func));
            return clientRect;
        }

        /// Calls the window functions asked for by the OnGUI just run; log gets what one throws.
        internal static void EndOnGUI(System.Action<System.Exception> log)
        {
            var asked = windows.ToArray();
            windows.Clear();
            foreach (var w in asked)
            {
                BeginOnGUI();
                Enter(w.rect);
                try { w.func?.Invoke(w.id); }
                catch (System.Exception e) { log(e); }
            }
        }
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public Font font;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle() { }

        /// A style name stands for the style of that name in the current skin.
        public static implicit operator GUIStyle(string styleName) => GUI.skin.FindStyle(styleName);
    }

    public sealed class GUISettings
    {
        public Color selectionColor = new Color(0.5f, 0.5f, 1f, 1f);
    }

    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();
        public Font font;
        public GUIStyle button = new GUIStyle();
        public GUIStyle label = new GUIStyle();
        public GUISettings settings = new GUISettings();

        /// The style of that name, created on first ask.
        public GUIStyle FindStyle(string styleName)
        {
            if (styleName == null) return null;
            if (!styles.TryGetValue(styleName, out var s)) styles[styleName] = s = new GUIStyle();
            return s;
        }
    }

    /// Base of GUITexture and GUIText.
    public class GUIElement : Behaviour { }

    public class GUITexture : GUIElement
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;

        /// Its rect on the screen in Input coordinates (origin bottom-left).
        public Rect screenRect
        {
            get
            {
                Vector3 p = transform != null ? transform.position : Vector3.zero;
                return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            }
        }

        /// As in Unity, whether or not it is enabled.
        public bool HitTest(Vector3 screenPosition, Camera camera) => screenRect.Contains(screenPosition);
    }

    public class GUIText : GUIElement
    {
        public string text = "";
        public Font font = new Font { name = "Arial" };
        public Vector2 pixelOffset;
    }
}
