// Stand-in for Unity's engine, which cannot run here: the frame, which the host calls, and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static double time, realTime;
        internal static List<GameObject> doomed = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, double at)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        // Runs one frame of so many unscaled seconds with the keys typed in it.
        public static void Frame(float seconds, string keys)
        {
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            realTime += seconds;
            Input.inputString = keys;
            var waiting = routines.ToList();
            var behaviours = All<MonoBehaviour>();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var b in behaviours)
                b.Send("Update");
            foreach (var r in waiting)
                if (r.owner.gameObject.destroyed || time >= r.at)
                {
                    routines.Remove(r);
                    if (!r.owner.gameObject.destroyed)
                        Step(r.owner, r.routine);
                }
            var colliders = All<Collider2D>();
            var touching = new HashSet<(Collider2D, Collider2D)>();
            foreach (var a in colliders)
                foreach (var b in colliders)
                    if (a != b && (a.isTrigger || b.isTrigger) && a.Overlaps(b, 0))
                    {
                        touching.Add((a, b));
                        if (!contacts.Contains((a, b)))
                            a.gameObject.Send("OnTriggerEnter2D", b);
                    }
            contacts = touching;
            foreach (var body in All<Rigidbody2D>())
            {
                var own = body.GetComponent<Collider2D>();
                // The body falls at a constant speed here, while Unity's gravity accelerates it.
                float fall = Rigidbody2D.fallSpeed * Time.deltaTime;
                if (!colliders.Any(c => c != own && !c.isTrigger && own.Overlaps(c, fall)))
                    body.transform.Translate(new Vector3(0, -fall, 0));
            }
            foreach (var animator in All<Animator>())
                animator.Advance();
            foreach (var g in doomed.ToList())
                Remove(g);
            doomed.Clear();
            if (SceneManager.next >= 0)
                SceneManager.Load();
        }

        // Clears every object, kept ones too, and the scenes, so that a test starts anew.
        public static void Reset()
        {
            GameObject.roots.Clear();
            doomed.Clear();
            routines.Clear();
            contacts.Clear();
            SceneManager.scenes.Clear();
            SceneManager.sceneLoaded = null;
            SceneManager.active = 0;
            SceneManager.next = -1;
            Time.timeScale = 1;
            Application.quitting = false;
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine) => Run(() =>
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        });

        // As in Unity, a script's exception is written to standard error and the frame goes on.
        internal static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static List<GameObject> Active() => GameObject.roots.ToList().SelectMany(Tree).ToList();

        static IEnumerable<GameObject> Tree(GameObject g) =>
            g.activeSelf ? g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)).Prepend(g) : Enumerable.Empty<GameObject>();

        static List<T> All<T>() => Active().SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void Remove(GameObject g)
        {
            if (g.transform.parent == null)
                GameObject.roots.Remove(g);
            else
                g.transform.parent.children.Remove(g.transform);
            Gone(g);
        }

        static void Gone(GameObject g)
        {
            g.destroyed = true;
            // Only OnDisable is sent here; Unity also sends OnDestroy to a destroyed object's
            // behaviours.
            g.Send("OnDisable");
            foreach (var child in g.transform.children)
                Gone(child.gameObject);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int active, next = -1;
        internal static bool building;
        public static Action<Scene, LoadSceneMode> sceneLoaded;

        // The host registers its scenes in build order.
        public static void Add(string name, Action build) => scenes.Add((name, build));

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { name = scenes[active].name, buildIndex = active };

        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.scene = scene.buildIndex;

        internal static void Load()
        {
            foreach (var g in GameObject.roots.Where(g => g.scene == active).ToList())
                Engine.Remove(g);
            active = next;
            next = -1;
            Console.WriteLine($"[{scenes[active].name}]");
            building = true;
            Engine.Run(scenes[active].build);
            building = false;
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
        }
    }
}
