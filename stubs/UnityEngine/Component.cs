// Stand-in for the Unity engine (not Unity's code): Component, and the messages that call a
// method by name on the components of an object, its parents or everything below it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// This walk also returns components on inactive objects, where Unity by default looks only
        /// at active ones.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        public void SendMessage(string methodName, object value = null)
        {
            Deliver(new[] { gameObject }, methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            List<GameObject> targets = new List<GameObject>();
            for (Transform t = transform; t != null; t = t.parent)
                targets.Add(t.gameObject);
            Deliver(targets, methodName, value, options);
        }

        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            List<GameObject> targets = new List<GameObject>();
            AddTree(transform, targets);
            Deliver(targets, methodName, value, options);
        }

        static void AddTree(Transform t, List<GameObject> targets)
        {
            targets.Add(t.gameObject);
            foreach (Transform child in t)
                AddTree(child, targets);
        }

        // Inactive objects get no message; a message that no method takes throws unless told not
        // to, where Unity reports an error.
        internal static void Deliver(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
        {
            int received = 0;
            foreach (GameObject go in targets)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component component in go.components.ToArray())
                {
                    if (component is MonoBehaviour behaviour && behaviour)
                        received += behaviour.Call(methodName, value);
                }
            }
            if (received == 0 && options == SendMessageOptions.RequireReceiver)
                throw new MissingMethodException("SendMessage " + methodName + " has no receiver!");
        }
    }
}
