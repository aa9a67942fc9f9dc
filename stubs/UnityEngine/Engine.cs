// The engine stand-in's own frame loop: not Unity's API. Unity runs the frames itself; here the
// start and the tests call Step for each frame and Clear to load an empty scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending
        {
            internal readonly MonoBehaviour owner;
            internal readonly string method;
            internal readonly IEnumerator routine;
            internal readonly double due;
            internal readonly int frame;

            internal Pending(MonoBehaviour owner, string method, IEnumerator routine, double due)
            {
                this.owner = owner;
                this.method = method;
                this.routine = routine;
                this.due = due;
                frame = Engine.frame;
            }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> coroutines = new List<Pending>();
        static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        internal static double time;
        static int frame;

        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            frame++;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour && behaviour.gameObject.activeInHierarchy)
                    behaviour.Call("Update");
            }
            Contacts();
            foreach (Pending pending in invokes.Where(p => p.due <= time).ToList())
            {
                invokes.Remove(pending);
                if (pending.owner)
                    pending.owner.Call(pending.method);
            }
            foreach (Pending pending in coroutines.ToList())
            {
                // Any yielded value but WaitForSeconds, a nested IEnumerator included, only waits
                // one frame here; Unity runs a yielded IEnumerator as a nested coroutine and
                // resumes the outer one when it ends.
                bool due = pending.routine.Current is WaitForSeconds ? pending.due <= time : pending.frame < frame;
                if (!pending.owner)
                    coroutines.Remove(pending);
                else if (due)
                {
                    coroutines.Remove(pending);
                    Resume(pending.owner, pending.routine);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<MonoBehaviour>())
                .Where(behaviour => behaviour.awoken).ToList();
        }

        // The physics stand-in: two active colliders whose spheres start to overlap in this frame
        // each get OnTriggerEnter.
        static void Contacts()
        {
            // Unlike Unity, no Rigidbody or trigger flag is needed: any two colliders on active
            // objects qualify, and the test runs once per Step after Update instead of in Unity's
            // fixed physics steps.
            List<Collider> colliders = objects.Where(go => go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<Collider>()).ToList();
            HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
            List<Tuple<Collider, Collider>> entered = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Vector3 d = colliders[i].transform.position - colliders[j].transform.position;
                    float reach = colliders[i].radius + colliders[j].radius;
                    if (d.x * d.x + d.y * d.y + d.z * d.z >= reach * reach)
                        continue;
                    Tuple<Collider, Collider> pair = Tuple.Create(colliders[i], colliders[j]);
                    now.Add(pair);
                    if (!touching.Contains(pair))
                        entered.Add(pair);
                }
            }
            touching = now;
            foreach (Tuple<Collider, Collider> pair in entered)
            {
                if (pair.Item1 && pair.Item2)
                    Component.Deliver(new[] { pair.Item1.gameObject }, "OnTriggerEnter", pair.Item2, SendMessageOptions.DontRequireReceiver);
                if (pair.Item1 && pair.Item2)
                    Component.Deliver(new[] { pair.Item2.gameObject }, "OnTriggerEnter", pair.Item1, SendMessageOptions.DontRequireReceiver);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (!routine.MoveNext())
                return;
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            coroutines.Add(new Pending(owner, null, routine, time + (wait == null ? 0 : wait.seconds)));
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            coroutines.RemoveAll(pending => pending.owner == owner);
        }

        // Destroys every object, as loading an empty scene does.
        public static void Clear()
        {
            foreach (GameObject go in objects.Where(go => go.transform.parent == null).ToList())
                Object.Destroy(go);
            invokes.Clear();
            coroutines.Clear();
            touching.Clear();
            time = 0;
            frame = 0;
        }
    }
}
