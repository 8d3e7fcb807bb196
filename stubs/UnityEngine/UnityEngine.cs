// A plain stand-in for the Unity engine: a scene of objects with components, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal static List<GameObject> scene = new();

        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            original.components.ForEach(c => copy.Add((Component)c.MemberwiseClone()));
            copy.Awake();
            return copy;
        }

        public static T[] FindObjectsOfType<T>() => scene.SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Array.ForEach(components, type => Add((Component)Activator.CreateInstance(type)));
            scene.Add(this);
        }

        internal void Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only the object itself is searched here, whereas Unity also searches its children.
        /// </summary>
        public T GetComponentInChildren<T>() => GetComponent<T>();
        /// <summary>
        /// When no object has the tag, First throws here, whereas Unity's FindWithTag returns null.
        /// </summary>
        public static GameObject FindWithTag(string tag) => scene.First(o => o.tag == tag);

        internal void Awake() => components.ForEach(c => c.GetType().GetMethod("Awake", BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, null));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
    }

    public class ScriptableObject : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Animator : Component
    {
        public string trigger;
        public void SetTrigger(string name) => trigger = name;
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, int> ints = new();
        /// <summary>
        /// Values live only in this static dictionary for the life of the process and are never
        /// written to disk, unlike Unity's PlayerPrefs.
        /// </summary>
        public static int GetInt(string key, int defaultValue) => ints.GetValueOrDefault(key, defaultValue);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteKey(string key) => ints.Remove(key);
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class SerializeField : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}

namespace UnityEngine.Playables
{
    public class PlayableAsset : ScriptableObject
    {
    }

    public class PlayableDirector : Component
    {
        public PlayableAsset playing;
        public void Play(PlayableAsset asset) => playing = asset;
        public void Stop() => playing = null;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Action[] scenes;
        private static Scene active;
        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex)
        {
            // The load happens at once, inside this call, whereas Unity's LoadScene completes on
            // the next frame.
            Object.scene = new();
            active.buildIndex = sceneBuildIndex;
            scenes[sceneBuildIndex]();
            Object.scene.ToList().ForEach(o => o.Awake());
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text;
    }
}
