// Stand-in for the Unity engine (not the engine): the scene's objects and their components, with only
// the members that the game's scripts call and the few that a host needs to set a scene up.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>Puts a copy of the object and its components into the scene as "name(Clone)".</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var component in original.components.Skip(1))
                copy.components.Add(component.CopyTo(copy));
            return copy;
        }

        /// <summary>Removes the object from the scene; null does nothing.</summary>
        public static void Destroy(GameObject obj)
        {
            if (obj == null)
                return;
            obj.destroyed = true;
            Engine.objects.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        /// <summary>Active, not destroyed, and so are its parents: only such objects get messages.</summary>
        internal bool live => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>An active object of the scene with that name, else null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.live);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        /// <summary>This object's own components first, then those of its active descendants in child order.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            var found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        static void Collect<T>(Transform node, List<T> found)
        {
            if (!node.gameObject.live)
                return;
            found.AddRange(node.gameObject.components.OfType<T>());
            foreach (var child in node.children)
                Collect(child, found);
        }

        internal virtual Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentNode;

        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        /// <summary>The parent orders the hierarchy only: positions are world positions.</summary>
        public Transform parent
        {
            get => parentNode;
            set
            {
                parentNode?.children.Remove(this);
                parentNode = value;
                value?.children.Add(this);
            }
        }

        /// <summary>Moves in the object's own space.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);

        internal override Component CopyTo(GameObject owner)
        {
            var copy = (MonoBehaviour)base.CopyTo(owner);
            copy.started = false;
            return copy;
        }
    }

    /// <summary>A trigger: a sphere of this radius around its object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }
}
