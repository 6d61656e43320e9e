// A plain stand-in for the Unity engine's API (namespace UnityEngine); Unity does not run here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class GameObject
    {
        private readonly List<Component> _components = new List<Component>();

        public string name;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Sends no Awake, whereas Unity runs Awake at once on a MonoBehaviour added to an
            // active object; here callers send it.
            var component = new T { gameObject = this };
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Calls the named method, public or not, on each component that has it.</summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in _components)
            {
                // A method that no component has is skipped silently; Unity's SendMessage by
                // default logs an error when nothing receives it.
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
            }
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();

        public Vector3 position { get; set; }
        /// <summary>
        /// Stores the vector as given, unnormalized, unlike Unity, where up follows the rotation
        /// and is a unit vector.
        /// </summary>
        public Vector3 up { get; set; } = new Vector3(0, 1, 0);
        public int childCount => _children.Count;

        public Transform GetChild(int index) => _children[index];

        /// <summary>
        /// Only adds to the new parent's children; unlike Unity, an old parent keeps the transform.
        /// </summary>
        public void SetParent(Transform parent) => parent._children.Add(this);
    }

    public class Grid : Component
    {
    }

    public class ScriptableObject
    {
        public string name;

        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Sprite
    {
    }

    public record struct Vector2(float x, float y);

    public record struct Vector2Int(int x, int y);

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Vector3Int(int x, int y, int z);

    public enum FullScreenMode
    {
        ExclusiveFullScreen,
        FullScreenWindow,
        MaximizedWindow,
        Windowed
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) => (int)Math.Floor(f);
    }

    public static class Random
    {
        private static readonly System.Random Source = new System.Random();

        public static float value => (float)Source.NextDouble();
    }

    /// <summary>Keeps the keys in memory; Save writes them to a file beside the program, read back on first use.</summary>
    public static class PlayerPrefs
    {
        private static readonly string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        private static Dictionary<string, string> _values;

        private static Dictionary<string, string> Values => _values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1])
            : new Dictionary<string, string>();

        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static int GetInt(string key) => HasKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : 0;
        public static float GetFloat(string key) => HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : 0f;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
    }
}
