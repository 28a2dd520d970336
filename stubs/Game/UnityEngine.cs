// Stand-in for the Unity engine, not the engine itself: only the members the mods call. It keeps
// the live objects, this frame's input, time and GUI texts, and the host in stubs/Host drives it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Host")]

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> live = new List<Object>();
        public string name;

        public static T FindObjectOfType<T>() where T : Object
        {
            return live.Find(o => o is T) as T;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return live.FindAll(o => o is T).ConvertAll(o => (T)o).ToArray();
        }

        /// <summary>
        /// Removes the object at once, sending OnDestroy to each component it drops; Unity delays
        /// actual destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                foreach (Component c in go.components.ToArray()) Destroy(c);
            }
            Component component = obj as Component;
            if (component != null && live.Remove(component))
            {
                component.gameObject.components.Remove(component);
                component.Send("OnDestroy");
            }
            live.Remove(obj);
        }

        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, null);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return GetComponent<Transform>(); } }

        public static GameObject Find(string name)
        {
            return live.Find(o => o is GameObject && o.name == name) as GameObject;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        /// <summary>
        /// Only creates and registers the component; Unity also calls Awake on a new behaviour, and
        /// no Awake is sent here.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.name = name;
            c.gameObject = this;
            components.Add(c);
            live.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    /// <summary>
    /// A plain field, so changing it calls nothing, where Unity sends OnEnable or OnDisable;
    /// disabled behaviours are only skipped by the host's frame loop.
    /// </summary>
    public class Behaviour : Component { public bool enabled = true; }
    public class MonoBehaviour : Behaviour { }
    /// <summary>
    /// Euler angles are stored exactly as assigned, so negative or over-360 values read back
    /// unchanged; Unity's transform returns them converted into 0 to 360 degrees.
    /// </summary>
    public class Transform : Component { public Vector3 position, eulerAngles; }
    public sealed class Camera : Behaviour { public Rect rect = new Rect(0, 0, 1, 1); }

    public sealed class Light : Behaviour
    {
        public float intensity = 1;
        public Color color = Color.white;
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class SerializeField : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format("{0:0.##},{1:0.##},{2:0.##}", x, y, z); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
        public override string ToString() { return string.Format("{0},{1},{2},{3}", x, y, width, height); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
        public override string ToString() { return string.Format("{0:0.###},{1:0.###},{2:0.###},{3:0.###}", r, g, b, a); }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
    }

    public static class Mathf
    {
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Abs(float f) { return Math.Abs(f); }
        public const float Deg2Rad = (float)(Math.PI / 180);
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadPlus, KeypadMinus, UpArrow, DownArrow, RightArrow, LeftArrow,
        F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0, Mouse1, Mouse2
    }

    /// <summary>Answers for the current frame only; the host sets it before each frame.</summary>
    public static class Input
    {
        internal static readonly List<KeyCode> down = new List<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool mouseDown, mouseUp;
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        /// <summary>
        /// GetKey and GetKeyDown both read the one list the host clears after each frame, so a key
        /// counts as held for a single frame only; in Unity, GetKey stays true while the key is
        /// held and GetKeyDown is true only on the frame of the press.
        /// </summary>
        public static bool GetKey(KeyCode key) { return down.Contains(key); }

        /// <summary>"Mouse ScrollWheel", "Mouse X" or "Mouse Y": this frame's movement.</summary>
        public static float GetAxis(string axisName)
        {
            float value;
            // An unknown axis name gives 0 here; Unity throws an ArgumentException for an axis
            // that is not set up.
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        /// <summary>
        /// Only button 0 can report a press or release; Unity reports the right and middle buttons
        /// too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public sealed class Event
    {
        public static Event current { get { return new Event(); } }
        public bool control { get { return Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl); } }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is always 1920 by 1080 here; Unity reports the real window size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float smoothDeltaTime { get; internal set; }
    }

    /// <summary>
    /// Immediate-mode controls: the first control under this frame's click takes it. Texts drawn
    /// are kept for the host's state.
    /// </summary>
    public static class GUI
    {
        internal static readonly List<string> texts = new List<string>();
        internal static bool clickUsed;
        public static Color backgroundColor = Color.white, color = Color.white;

        static bool Clicked(Rect rect)
        {
            if (clickUsed || !Input.mouseDown || !rect.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) return false;
            return clickUsed = true;
        }

        public static void Label(Rect position, string text) { texts.Add(text); }
        public static void Box(Rect position, string text) { texts.Add(text); }

        public static bool Button(Rect position, string text)
        {
            texts.Add(text);
            return Clicked(position);
        }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (!Clicked(position)) return value;
            return leftValue + (rightValue - leftValue) * (Input.mousePosition.x - position.x) / position.width;
        }
    }
}
