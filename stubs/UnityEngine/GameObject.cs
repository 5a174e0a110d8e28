// Stand-in for the Unity engine's GameObject and Transform: a tree of named objects with
// components, positions without rotation or scale.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public bool activeSelf { get; internal set; }

        public bool active { get { return activeInHierarchy; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            activeSelf = true;
            transform = new Transform { gameObject = this, awoken = true };
            components.Add(transform);
            Engine.AddRoot(this);
        }

        public static GameObject Find(string name) { return Engine.Find(name); }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Engine.AwakeTree(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.AwakeNew(component);
            return component;
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

        public T[] GetComponents<T>() where T : Component { return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray(); }

        /// <summary>
        /// An engine component that the object lacks is added, standing in for the one the scene or
        /// prefab holds; a script (MonoBehaviour) is never made up.
        /// </summary>
        public Component GetComponent(Type type)
        {
            Component found = components.Find(type.IsInstanceOfType);
            if (found == null && !typeof(MonoBehaviour).IsAssignableFrom(type) && !type.IsAbstract)
                found = AddComponent(type);
            return found;
        }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        internal Vector3 eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform root { get { return parent == null ? this : parent.root; } }

        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set
            {
                Vector3 local = parent == null ? value : value - parent.position;
                if (!local.Equals(localPosition)) Engine.changed = true;
                localPosition = local;
            }
        }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null) parent.children.Remove(this);
            else Engine.RemoveRoot(gameObject);
            parent = p;
            if (p != null) p.children.Add(this);
            else Engine.AddRoot(gameObject);
            if (worldPositionStays) localPosition = p == null ? world : world - p.position;
        }

        /// <summary>
        /// The child of that name; one is made, empty, the first time it is asked for, standing in
        /// for the prefab's layout.
        /// </summary>
        public Transform FindChild(string name)
        {
            Transform child = Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(this, false);
            }
            return child;
        }

        /// <summary>
        /// The child of that name, or null (used by the start to follow a path).
        /// </summary>
        public Transform Find(string name)
        {
            return children.Find(c => c.name == name && !c.destroyed);
        }

        public void Rotate(float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
    }
}
