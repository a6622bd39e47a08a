// Stand-in for the Unity engine, which can't be had outside the editor: only the members that the
// game's scripts and the example host call. Objects hold their components and a position, PlayerPrefs
// live in memory, and nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b)
    {
        public static Color black => new Color(0f, 0f, 0f);
        public static Color white => new Color(1f, 1f, 1f);
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; } = new Transform();
        public bool activeInHierarchy { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeInHierarchy = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name, public or private, on each component that has one.
        public void SendMessage(string methodName)
        {
            foreach (var component in components)
            {
                component.GetType()
                    .GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(component, null);
            }
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        // Nothing is destroyed on a scene load here, so there is nothing to keep alive.
        public static void DontDestroyOnLoad(GameObject target)
        {
        }
    }

    public class Canvas : Behaviour
    {
    }

    public static class Time
    {
        // The fixed timestep, which is what deltaTime returns inside FixedUpdate.
        public static float deltaTime => 0.02f;
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => System.Math.Min(a, b);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static float GetFloat(string key, float defaultValue) => floats.GetValueOrDefault(key, defaultValue);
        public static void SetFloat(string key, float value) => floats[key] = value;

        public static void DeleteAll()
        {
            ints.Clear();
            floats.Clear();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Nothing is loaded here: the index of the last scene asked for, and how many loads there
        // have been, are kept for the host to read.
        public static int sceneIndex { get; private set; }
        public static int loadCount { get; private set; }

        public static void LoadScene(int index)
        {
            sceneIndex = index;
            loadCount++;
        }
    }
}
