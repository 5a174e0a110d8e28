// Stand-in for the Unity engine's player loop and scene handling. Not an engine API: the start and
// the tests load scenes, run frames and give input through it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> delayed = new List<KeyValuePair<float, Object>>();
        static string sceneToLoad;
        static bool loading;
        static GameObject pointer;

        /// <summary>
        /// Set when something in the scene moved, appeared, went away or changed its text.
        /// </summary>
        internal static bool changed;

        /// <summary>
        /// Builds the named scene's objects, as the scene file would hold them.
        /// </summary>
        public static Action<string> SceneBuilder;

        public static string SceneName { get; private set; }

        public static int frameCount { get; private set; }

        public static float time { get; private set; }

        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

        internal static void AddRoot(GameObject go) { roots.Add(go); changed = true; }

        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }

        /// <summary>
        /// Keeps an object out of the scene: it is not updated, not found and not removed by a scene
        /// load; its copies join the scene.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            roots.Remove(go);
            return go;
        }

        internal static void Keep(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            kept.Add(go.transform.root.gameObject);
        }

        static bool InScene(GameObject go) { return roots.Contains(go.transform.root.gameObject); }

        /// <summary>
        /// Every object of the scene, parents before children.
        /// </summary>
        public static List<GameObject> All()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray()) Collect(root.transform, all);
            return all;
        }

        static void Collect(Transform t, List<GameObject> all)
        {
            all.Add(t.gameObject);
            foreach (Transform child in t.children) Collect(child, all);
        }

        internal static GameObject Find(string name)
        {
            return All().Find(go => go.name == name && go.activeInHierarchy);
        }

        internal static T FindComponent<T>() where T : Component
        {
            foreach (GameObject go in All())
                if (go.activeInHierarchy && go.components.Find(c => c is T) is T found) return found;
            return null;
        }

        /// <summary>
        /// The active object whose BoxCollider2D holds the world point, front (lowest z) first.
        /// </summary>
        public static GameObject HitTest(Vector2 point)
        {
            GameObject hit = null;
            foreach (GameObject go in All())
            {
                BoxCollider2D box = go.components.Find(c => c is BoxCollider2D) as BoxCollider2D;
                Vector3 p = go.transform.position;
                if (box != null && go.activeInHierarchy && Math.Abs(point.x - p.x) <= box.size.x / 2 && Math.Abs(point.y - p.y) <= box.size.y / 2
                    && (hit == null || p.z < hit.transform.position.z))
                    hit = go;
            }
            return hit;
        }

        internal static void AwakeNew(Component component)
        {
            if (!loading && InScene(component.gameObject) && component.gameObject.activeInHierarchy)
                Wake(component);
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!loading && InScene(go) && go.activeInHierarchy) WakeTree(go);
        }

        static void WakeTree(GameObject go)
        {
            if (!go.activeSelf) return;
            foreach (Component c in go.components.ToArray())
                if (!c.awoken) Wake(c);
            foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        static void Wake(Component c)
        {
            c.awoken = true;
            Send(c, "Awake");
            if (c is Animation a && a.playAutomatically && a.clip != null) a.Play();
        }

        static void Send(Component c, string message)
        {
            MethodInfo m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null && c is MonoBehaviour) m.Invoke(c, null);
        }

        static void Send(GameObject go, string message)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.enabled) Send(c, message);
        }

        /// <summary>
        /// An animation event: the named method, with no argument or the int one, on the object's
        /// scripts.
        /// </summary>
        internal static void Send(GameObject go, string method, int argument)
        {
            foreach (Component c in go.components.ToArray())
            {
                MethodInfo m = Array.Find(c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
                    x => x.Name == method && x.GetParameters().Length <= 1);
                if (m != null && c is MonoBehaviour mb && mb.enabled) m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { argument });
            }
        }

        internal static GameObject Instantiate(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            // References inside the copied tree point at the copies, as the engine does.
            foreach (Object clone in map.Values)
            {
                if (!(clone is Component) || clone is Transform) continue;
                for (Type t = clone.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(clone);
                        if (value is Object o && !(o is null) && map.TryGetValue(o, out Object mapped)) f.SetValue(clone, mapped);
                        else if (value is UnityEvent e) f.SetValue(clone, e.CopyFor(map));
                    }
            }
            AwakeTree(copy);
            return copy;
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(src.name);
            go.activeSelf = src.activeSelf;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.eulerAngles = src.transform.eulerAngles;
            if (parent != null) go.transform.SetParent(parent, false);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component k = (Component)c.Clone();
                k.gameObject = go;
                k.awoken = k.started = false;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform.children.ToArray()) Copy(child.gameObject, go.transform, map);
            return go;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (delay > 0) delayed.Add(new KeyValuePair<float, Object>(time + delay, obj));
            else toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            changed = true;
            if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else roots.Remove(go);
            kept.Remove(go);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void RequestLoad(string name) { sceneToLoad = name; }

        /// <summary>
        /// Destroys the open scene's objects (all but the DontDestroyOnLoad ones), builds the named
        /// scene and wakes its objects.
        /// </summary>
        public static void Load(string name)
        {
            foreach (GameObject go in roots.ToArray())
                if (!kept.Contains(go)) DestroyNow(go);
            toDestroy.Clear();
            delayed.Clear();
            SceneName = name;
            loading = true;
            try { SceneBuilder(name); }
            finally { loading = false; }
            foreach (GameObject go in roots.ToArray()) AwakeTree(go);
        }

        /// <summary>
        /// One frame: the input messages, the Starts, the Updates, the late messages, the
        /// destruction due, then a pending scene load. True when something changed.
        /// </summary>
        public static bool Frame(Action input = null, Action late = null)
        {
            changed = false;
            frameCount++;
            time += Time.deltaTime;
            if (input != null) input();

            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            List<Animation> animations = new List<Animation>();
            foreach (GameObject go in All())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour mb && mb.awoken) behaviours.Add(mb);
                        else if (c is Animation a && a.enabled) animations.Add(a);
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.started && Live(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && Live(mb)) Send(mb, "Update");
            foreach (Animation a in animations)
                if (!a.destroyed) a.RunEndedEvents();
            if (late != null) late();

            Object[] due = toDestroy.ToArray();
            toDestroy.Clear();
            foreach (Object o in due) DestroyNow(o);
            foreach (KeyValuePair<float, Object> d in delayed.ToArray())
                if (d.Key <= time)
                {
                    delayed.Remove(d);
                    DestroyNow(d.Value);
                }

            Input.EndFrame();
            if (sceneToLoad != null)
            {
                string scene = sceneToLoad;
                sceneToLoad = null;
                Load(scene);
                changed = true;
            }
            return changed;
        }

        internal static bool PointerOverUI()
        {
            return pointer != null && pointer.activeInHierarchy && pointer.components.Exists(c => c.GetType().Namespace == "UnityEngine.UI");
        }

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

        /// <summary>
        /// A click: the press on the target (OnMouseDown, button down) in one frame, the release in
        /// the next (button up, a Button's onClick). The pointer stays over what it pressed: when a
        /// click lands on another object, the old one gets OnMouseExit and the new one OnMouseEnter.
        /// A null target is a press and release over nothing.
        /// </summary>
        public static void Click(GameObject target)
        {
            Input.down = Input.held = true;
            Frame(() =>
            {
                if (target != pointer)
                {
                    Send(pointer, "OnMouseExit");
                    Send(target, "OnMouseEnter");
                    pointer = target;
                }
                Send(target, "OnMouseDown");
            });
            Input.held = false;
            Input.up = true;
            Frame(() =>
            {
                Button button = target != null && target.activeInHierarchy ? target.components.Find(c => c is Button) as Button : null;
                if (button != null && button.interactable) button.onClick.Invoke();
            });
        }

        /// <summary>
        /// A drag from the screen's centre by dx pixels: press, move, release over three frames.
        /// </summary>
        public static void Swipe(float dx)
        {
            Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            Input.mousePosition = start;
            Input.down = Input.held = true;
            Frame();
            Input.mousePosition = start + new Vector3(dx, 0, 0);
            Frame();
            Input.held = false;
            Input.up = true;
            Frame();
            Input.mousePosition = start;
        }

        public static void Key(KeyCode key)
        {
            Input.key = key;
            Frame();
        }
    }
}
