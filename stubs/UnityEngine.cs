// A plain stand-in for the Unity engine, which can't be had here: only the members that src/, the
// tests and the example call. Whoever plays the engine sends Start, Update and the buttons'
// messages with GameObject.SendMessage and sets Time.deltaTime for each frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
    }

    public class Transform
    {
        public GameObject gameObject;
        private Transform mParent;
        private readonly List<Transform> mChildren = new List<Transform>();

        public Transform parent
        {
            get { return mParent; }
            set
            {
                if (mParent != null) mParent.mChildren.Remove(this);
                mParent = value;
                if (value != null) value.mChildren.Add(this);
            }
        }

        public int childCount { get { return mChildren.Count; } }

        public Transform GetChild(int index) { return mChildren[index]; }
    }

    public class GameObject : Object
    {
        // The objects of the loaded scene; Application.LoadLevel empties it.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private readonly List<MonoBehaviour> mComponents = new List<MonoBehaviour>();

        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            scene.Add(this);
        }

        public static GameObject Find(string name)
        {
            return scene.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Neither Awake nor OnEnable runs here, while Unity calls them as the component is added.
        /// </summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this, name = name };
            mComponents.Add(component);
            return component;
        }

        public T[] GetComponents<T>() { return mComponents.OfType<T>().ToArray(); }

        /// <summary>
        /// A message that no component handles passes in silence here, while Unity with its default
        /// options logs an error that it has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour component in mComponents.ToArray())
            {
                MethodInfo method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }
        public static bool isPlaying { get; private set; } = true;

        /// <summary>
        /// The load here takes effect at once and only takes objects out of Find's list, while in
        /// Unity the load completes in a later frame and destroys the old scene's objects.
        /// </summary>
        public static void LoadLevel(string name)
        {
            GameObject.scene.Clear();
            loadedLevelName = name;
        }

        public static void Quit() { isPlaying = false; }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture,
                "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }
}
