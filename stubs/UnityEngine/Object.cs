// Stand-in for the Unity engine (not Unity's code): UnityEngine.Object, with Unity's null rules,
// Instantiate, Destroy and FindObjectOfType.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // A destroyed object counts as null, as in Unity.
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null))
                return !b;
            if (ReferenceEquals(b, null))
                return !a;
            return false;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object ? this == (Object)other : other == null && !this;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here: a component throws InvalidCastException, where
            // Unity copies its object and returns the copied component.
            GameObject source = (GameObject)original;
            return Clone(source, source.transform.position);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation is ignored; Unity applies it to the clone.
            return Clone((GameObject)original, position);
        }

        // The clone sits at the root, its components copied member by member, and wakes when
        // the original's own flag is set.
        static GameObject Clone(GameObject original, Vector3 position)
        {
            GameObject copy = Copy(original, original.name + "(Clone)");
            copy.transform.position = position;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        static GameObject Copy(GameObject original, string name)
        {
            GameObject copy = new GameObject(name);
            copy.active = false;
            copy.tag = original.tag;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                if (component is Transform)
                    continue;
                // References are copied as they are, so a field that points at the original or
                // something below it still points there; Unity redirects such fields to the
                // matching parts of the clone.
                Component clone = (Component)((Object)component).MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                    behaviour.ClearState();
                copy.components.Add(clone);
            }
            foreach (Transform child in original.transform)
            {
                GameObject childCopy = Copy(child.gameObject, child.name);
                childCopy.active = child.gameObject.activeSelf;
                childCopy.transform.SetParent(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        // Immediate: a GameObject and everything below it leave the scene; a component leaves its
        // object.
        public static void Destroy(Object obj)
        {
            if (!obj)
                return;
            if (obj is GameObject go)
            {
                go.transform.SetParentOnly(null);
                DestroyTree(go);
                return;
            }
            Component component = (Component)obj;
            // Unity sends OnDestroy to a destroyed behaviour; this removal calls nothing.
            component.gameObject.components.Remove(component);
            component.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            Engine.objects.Remove(go);
            foreach (Component component in go.components)
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken)
                    behaviour.Call("OnDestroy");
                component.destroyed = true;
            }
            go.destroyed = true;
            foreach (Transform child in new List<Transform>(go.transform.children))
                DestroyTree(child.gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Component component in go.components)
                {
                    if (component is T)
                        return (T)(Object)component;
                }
            }
            return null;
        }
    }
}
