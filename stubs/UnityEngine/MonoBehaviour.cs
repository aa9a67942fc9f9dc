// Stand-in for the Unity engine (not Unity's code): MonoBehaviour, whose messages (Awake, Start,
// Update, OnTriggerEnter...) are found by name, public or private, as Unity finds them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        static readonly Dictionary<string, List<MethodInfo>> methods = new Dictionary<string, List<MethodInfo>>();
        internal bool awoken, started, enabledState;

        internal void ClearState()
        {
            awoken = started = enabledState = destroyed = false;
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (!enabledState && this)
            {
                enabledState = true;
                Call("OnEnable");
            }
        }

        // Calls every method of that name that takes no argument or one; returns how many ran.
        internal int Call(string methodName, object value = null)
        {
            List<MethodInfo> found = Methods(GetType(), methodName);
            foreach (MethodInfo method in found)
            {
                object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            return found.Count;
        }

        static List<MethodInfo> Methods(Type type, string methodName)
        {
            string key = type.FullName + ":" + methodName;
            List<MethodInfo> found;
            if (methods.TryGetValue(key, out found))
                return found;
            found = new List<MethodInfo>();
            for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && method.GetParameters().Length <= 1)
                        found.Add(method);
                }
            }
            methods[key] = found;
            return found;
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending(this, methodName, null, Engine.time + time));
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(pending => pending.owner == this);
        }

        // Runs to its first yield at once; Engine.Step resumes it.
        public void StartCoroutine(IEnumerator routine)
        {
            // Unity returns a Coroutine and refuses, with an error, to start one on an inactive
            // object; here nothing is returned and the routine runs regardless.
            Engine.Resume(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
