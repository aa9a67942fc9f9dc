// Stand-in for the Unity engine (not Unity's code): GameObject, with Unity's waking order and
// lookups by name, path and tag.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
                Wake();
            else if (was && !activeInHierarchy)
                Sleep();
        }

        // Depth first, components in the order they were added; each step checks again, since an
        // Awake or OnEnable may switch objects off.
        void Wake()
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour behaviour && activeInHierarchy)
                    behaviour.Wake();
            }
            foreach (Transform child in transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                    child.gameObject.Wake();
            }
        }

        // As in Unity, switching an object off also stops its coroutines.
        void Sleep()
        {
            // Unity sends OnDisable to each behaviour here; this stub sends none and only clears
            // the flag, so OnEnable runs again when the object wakes.
            foreach (Component component in components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    behaviour.enabledState = false;
                    Engine.StopCoroutines(behaviour);
                }
            }
            foreach (Transform child in transform.children)
                child.gameObject.Sleep();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour)
                behaviour.Wake();
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                    return found;
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return transform.GetComponentInParent<T>();
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            transform.BroadcastMessage(methodName, null, options);
        }

        public static GameObject Find(string name)
        {
            string[] path = name.Split(new[] { '/' }, 2);
            foreach (GameObject go in Engine.objects)
            {
                if (go.name != path[0] || !go.activeInHierarchy)
                    continue;
                Transform found = path.Length == 1 ? go.transform : go.transform.Find(path[1]);
                if (found != null && found.gameObject.activeInHierarchy)
                    return found.gameObject;
            }
            return null;
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects)
            {
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            }
            return null;
        }
    }
}
