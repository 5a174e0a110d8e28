// Stand-in for the Unity engine's UI (UnityEngine.UI), its event system (UnityEngine.EventSystems),
// events (UnityEngine.Events) and scene manager (UnityEngine.SceneManagement).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string value;
        public Color color = Color.white;

        public string text
        {
            get { return value; }
            set
            {
                if (this.value != value) Engine.changed = true;
                this.value = value;
            }
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1f;

        /// <summary>
        /// Kept between minValue and maxValue, as in the engine.
        /// </summary>
        public float value
        {
            get { return current; }
            set { current = Math.Max(minValue, Math.Min(maxValue, value)); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// True while the pointer is over an active object that holds a UI component.
        /// </summary>
        public bool IsPointerOverGameObject() { return Engine.PointerOverUI(); }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    /// <summary>
    /// Runtime listeners (AddListener) and the listeners the scene wires (AddPersistentListener,
    /// copied with the object, as the engine copies what a prefab holds).
    /// </summary>
    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        readonly List<KeyValuePair<Object, MethodInfo>> persistent = new List<KeyValuePair<Object, MethodInfo>>();
        readonly List<object[]> arguments = new List<object[]>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        public void AddPersistentListener(Object target, string method, params object[] args)
        {
            persistent.Add(new KeyValuePair<Object, MethodInfo>(target, target.GetType().GetMethod(method)));
            arguments.Add(args);
        }

        public void Invoke()
        {
            for (int i = 0; i < persistent.Count; i++)
                if (persistent[i].Key != null) persistent[i].Value.Invoke(persistent[i].Key, arguments[i]);
            foreach (UnityAction call in listeners.ToArray()) call();
        }

        internal UnityEvent CopyFor(Dictionary<Object, Object> map)
        {
            UnityEvent copy = new UnityEvent();
            for (int i = 0; i < persistent.Count; i++)
            {
                Object target = map.TryGetValue(persistent[i].Key, out Object mapped) ? mapped : persistent[i].Key;
                copy.persistent.Add(new KeyValuePair<Object, MethodInfo>(target, persistent[i].Value));
                copy.arguments.Add(arguments[i]);
            }
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The named scene replaces the open one at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
    }
}
