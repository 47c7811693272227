// Stand-in for the Unity engine: GameObject (components, tags, SetActive with
// activeInHierarchy, Find by name among active scene objects).
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool dontDestroyOnLoad;
        internal bool live;
        private Transform ownTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            Engine.Register(this);
        }

        /// <summary>
        /// Any string is accepted as a tag in this stub, whereas Unity throws when the tag has not
        /// been defined in the Tag Manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (isAsset || destroyed)
                {
                    return false;
                }
                for (Transform t = ownTransform; t != null; t = t.parentTransform)
                {
                    if (!t.owner.activeSelfFlag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component
        {
            if (typeof(T) == typeof(RectTransform) || typeof(T) == typeof(Transform))
            {
                if (typeof(T) == typeof(RectTransform) && !(ownTransform is RectTransform))
                {
                    RectTransform rect = new RectTransform();
                    rect.CopyFrom(ownTransform);
                    components[components.IndexOf(ownTransform)] = rect;
                    rect.owner = this;
                    ownTransform.destroyed = true;
                    ownTransform = rect;
                }
                return ownTransform as T;
            }
            T component = (T)System.Activator.CreateInstance(typeof(T), true);
            Attach(component);
            Engine.ComponentAdded(component);
            return component;
        }

        internal void ReplaceTransform(Transform t)
        {
            components[components.IndexOf(ownTransform)] = t;
            t.owner = this;
            ownTransform = t;
        }

        public T GetComponent<T>()
        {
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is T found && !components[i].destroyed)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            activeSelfFlag = value;
            bool nowActive = activeInHierarchy;
            if (Engine.Building || !live)
            {
                return;
            }
            if (!wasActive && nowActive)
            {
                Engine.Activate(this);
            }
            else if (wasActive && !nowActive)
            {
                Engine.Deactivate(this);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.Find(name);
        }
    }
}
