// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game's scripts and the player call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// The copy keeps the original's name, unlike Unity, which appends "(Clone)". Only a
        /// GameObject can be passed here, while Unity can also clone from a component.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var clone = ((GameObject)original).Clone();
            Engine.WakeAll();
            return clone;
        }
        public static void Destroy(Object obj, float t = 0) { Engine.Destroy(obj, t); }
        /// <summary>
        /// This does nothing in this stub, while Unity keeps the object alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
        public static Object FindObjectOfType(Type type)
        {
            return Engine.order.FirstOrDefault(c => type.IsInstanceOfType(c) && c.gameObject.inScene && c.gameObject.activeInHierarchy);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
            foreach (var type in types) AddComponent(type);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// No OnEnable or OnDisable is sent on a change, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.WakeAll();
            else Engine.LeaveContacts();
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.order.Add(component);
            Engine.WakeAll();
            return component;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.inScene && g.name == name && g.activeInHierarchy);
        }

        // A copy with its children and components, fields copied; the caller wakes it.
        internal GameObject Clone()
        {
            Engine.holdAwake++;
            var copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.position = transform.position;
            copy.transform.localScale = transform.localScale;
            foreach (var component in components.Skip(1))
            {
                var clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                Engine.order.Add(clone);
            }
            foreach (var child in transform.children.ToList()) child.gameObject.Clone().transform.parent = copy.transform;
            Engine.holdAwake--;
            return copy;
        }
    }

    public class Component : Object
    {
        internal bool awakened, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy()
        {
            // This is a shallow copy: fields that point at the original's children or components
            // still point at them. Unity's Instantiate instead redirects such references to the
            // copies.
            var copy = (Component)MemberwiseClone();
            copy.awakened = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, 0); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.owner == this); }
        /// <summary>
        /// Returns nothing, unlike Unity's StartCoroutine, which returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 worldPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // In world space: moving a transform moves its children along; a new parent leaves it where it is.
        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                var delta = value - worldPosition;
                worldPosition = value;
                foreach (var child in children) child.position += delta;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }
        public void Translate(Vector3 translation) { position += translation; }
    }
}
