// Stand-in for Unity's engine: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed or missing object is false, and equal to null.
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroyQueue.Add(obj);
        }

        // An active copy with its children and components.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.Copy(null);
            copy.name = original.name + "(Clone)";
            // Unity gives the clone the active state of the original. This stub always activates
            // it, so an inactive prefab comes out active here.
            copy.SetActive(true);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // A live component on an active object.
        public static Object FindObjectOfType(Type type) =>
            Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;
        public bool CompareTag(string tag) => this.tag == tag;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // This object first, then its children, inactive ones too.
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public T AddComponent<T>() where T : Component, new() => Attach(new T());

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method on every script of this object, private ones too.
        public void SendMessage(string methodName, object value)
        {
            // Unity sends no message to an inactive object, and by default logs an error when no
            // script has the method. This stub also calls the scripts of inactive objects, and
            // says nothing when none matches.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(script, methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            var copy = new GameObject(name) { active = active, tag = tag };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components.Where(c => !(c is Transform)))
            {
                // Script fields are copied shallowly. A clone's references into the original's
                // hierarchy therefore still point at the originals, whereas Unity's Instantiate
                // remaps them to the matching objects in the copy.
                Component clone = (Component)c.MemberwiseCloneOf();
                if (clone is MonoBehaviour m) m.started = false;
                copy.Attach(clone);
            }
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            return copy;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
        internal object MemberwiseCloneOf() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so turning it off or on calls no OnDisable or OnEnable,
        /// unlike Unity's property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);

        // Runs to its first yield at once.
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        // Calls the method by name after that much scaled time, private ones too.
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Time.now + time));
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Setting the parent keeps the world position and rotation.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            // The parent's scale is ignored here, whereas Unity scales the local position by it.
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;
        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }
}
