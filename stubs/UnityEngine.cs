// Stand-in for the game engine that loads the scripts in src/. It is not the engine: no renderer,
// physics or input system, only the members that the scripts use and the few that the engine's
// own side (the example and the tests) needs to build objects and drive the scripts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; } = string.Empty;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// A component of that type on the same object, or null.
        /// </summary>
        public Component GetComponent(Type type) => this.gameObject.GetComponent(type);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name) => this.name = name;

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => this.activeSelf = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            this.components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)this.AddComponent(typeof(T));

        public Component GetComponent(Type type) => this.components.Find(type.IsInstanceOfType);

        /// <summary>
        /// Calls the public method of that name on each component that has it, with the value if it
        /// takes one, as the engine does for Start, OnTriggerEnter and OnGUI.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in this.components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName);
                method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    /// <summary>
    /// Saved keys, kept in memory for as long as the program runs.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;

        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;

        public static bool HasKey(string key) => ints.ContainsKey(key);

        public static void DeleteAll() => ints.Clear();
    }

    public class GUIStyle
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString() => $"({this.x}, {this.y}, {this.width}, {this.height})";
    }

    /// <summary>
    /// Draws nothing: records each Box and Button with its text or image name and its place on
    /// screen, a group's origin added.
    /// </summary>
    public static class GUI
    {
        /// <summary>
        /// What the GUI passes drew; the engine's side clears it before a pass.
        /// </summary>
        public static readonly List<(string control, string content, Rect place)> drawn = new List<(string, string, Rect)>();

        /// <summary>
        /// The engine's side: a click at this screen point during the pass, or null for none.
        /// </summary>
        public static (float x, float y)? click;

        private static readonly Stack<Rect> groups = new Stack<Rect>();

        private static Rect OnScreen(Rect position) => groups.Count == 0 ? position
            : new Rect(groups.Peek().x + position.x, groups.Peek().y + position.y, position.width, position.height);

        public static void BeginGroup(Rect position) => groups.Push(OnScreen(position));

        public static void EndGroup() => groups.Pop();

        public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(("Box", text, OnScreen(position)));

        /// <summary>
        /// True only when the click lies inside this button's rectangle on screen.
        /// </summary>
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            var place = OnScreen(position);
            drawn.Add(("Button", image?.name, place));
            return click is (float x, float y) && x >= place.x && x < place.x + place.width && y >= place.y && y < place.y + place.height;
        }
    }

    public static class Screen
    {
        public static int width { get; } = 1920;
        public static int height { get; } = 1080;
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1.0F;
    }

    public static class Application
    {
        /// <summary>
        /// The index of the loaded scene; -1 when it was loaded by name.
        /// </summary>
        public static int loadedLevel { get; private set; }

        /// <summary>
        /// The name of the loaded scene when it was loaded by name, else null.
        /// </summary>
        public static string loadedLevelName { get; private set; }

        /// <summary>
        /// The engine's side: builds the scene that LoadLevel has made the loaded one.
        /// </summary>
        public static Action levelLoader;

        public static void LoadLevel(int index) => Load(index, null);

        public static void LoadLevel(string name) => Load(-1, name);

        private static void Load(int index, string name)
        {
            loadedLevel = index;
            loadedLevelName = name;
            levelLoader?.Invoke();
        }
    }
}
