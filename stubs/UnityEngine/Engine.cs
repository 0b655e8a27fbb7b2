// Stand-in for the Unity engine: the player loop that the host in example/ runs, frame by frame.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        // Every object of the scene, children included, in the order they were made.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyed = new List<Object>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Takes a built object and its children out of the scene: it gets no messages and no Find sees it.
        public static T Prefab<T>(T prefab) where T : Component
        {
            Remove(prefab.transform);
            return prefab;
        }

        static void Remove(Transform t)
        {
            objects.Remove(t.gameObject);
            t.children.ForEach(Remove);
        }

        // The scene's active objects, and their components.
        public static IEnumerable<GameObject> Active() => objects.Where(o => o.activeInHierarchy);
        public static IEnumerable<Component> Live() => Active().SelectMany(o => o.components).ToList();

        // Calls the script's method of that name, whatever its access.
        static void Send(Component c, string message, params object[] args) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);

        static void SendAll(GameObject o, string message, object arg)
        {
            foreach (var c in o.components.OfType<MonoBehaviour>().ToList()) Send(c, message, arg);
        }

        public static void Frame()
        {
            var starting = Live().OfType<MonoBehaviour>().Where(c => !c.started).ToList();
            starting.ForEach(c => c.started = true);
            starting.ForEach(c => Send(c, "Start"));
            foreach (var message in new[] { "Update", "OnGUI" })
                foreach (var c in Live().OfType<MonoBehaviour>().Where(c => c.started)) Send(c, message);
            Physics();
            foreach (var o in destroyed.OfType<GameObject>())
            {
                Remove(o.transform);
                o.transform.parent = null;
            }
            destroyed.Clear();
            if (SceneManager.pending != null)
            {
                touching.Clear();
                SceneManager.Load(SceneManager.pending);
                SceneManager.pending = null;
            }
        }

        static void Physics()
        {
            var live = Live();
            // Bodies move by their velocity alone here, while Unity's Rigidbody also falls under
            // gravity unless useGravity is off.
            foreach (var body in live.OfType<Rigidbody>())
                body.transform.position += body.velocity * Time.deltaTime;
            var colliders = live.OfType<Collider>().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Contact counts here only when one collider's centre lies inside the other's
                    // box, and no Rigidbody is needed; Unity tests the full overlap of the shapes
                    // and sends these messages only when one of the pair has a Rigidbody.
                    if (Root(a.transform) == Root(b.transform) || !(Inside(a, b) || Inside(b, a))) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        SendAll(a.gameObject, "OnTriggerEnter", b);
                        SendAll(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }

        static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);

        // Whether the centre of one collider lies inside the other's box.
        static bool Inside(Collider centre, Collider box)
        {
            Vector3 size = (box as BoxCollider)?.size ?? Vector3.one;
            Vector3 p = Quaternion.Inverse(box.transform.rotation) * (centre.transform.position - box.transform.position);
            return System.Math.Abs(p.x) <= size.x / 2 && System.Math.Abs(p.y) <= size.y / 2 && System.Math.Abs(p.z) <= size.z / 2;
        }
    }
}
