// Stand-in for the Unity engine: objects, game objects and components, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal virtual bool Alive { get { return true; } }

        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.Alive; }
        public static bool operator ==(Object a, Object b) { return (!a && !b) || (ReferenceEquals(a, b) && a); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>
        /// Any Object that is neither a GameObject nor a Component gives an InvalidCastException
        /// here, unlike Unity, which can also clone other assets such as a ScriptableObject.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject clone = source.Copy(copies);
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, copies);
            }
            clone.name = source.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (GameObject o in copies.Values.OfType<GameObject>()) o.Enter();
            return original is GameObject ? clone : copies[original];
        }

        // Copies the public fields, pointing references inside the copied object at the copy's own parts.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> copies)
        {
            // Only public instance fields are copied here, unlike Unity, which also copies private
            // fields marked SerializeField.
            foreach (FieldInfo field in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                object value = field.GetValue(from);
                Array array = value as Array;
                if (array != null && !array.GetType().GetElementType().IsValueType)
                {
                    Array copy = (Array)array.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), copies), i);
                    value = copy;
                }
                field.SetValue(to, Remap(value, copies));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> copies)
        {
            Object o = value as Object;
            return !ReferenceEquals(o, null) && copies.ContainsKey(o) ? copies[o] : value;
        }

        /// <summary>
        /// Only a GameObject can be destroyed in this stub: passing a component gives an
        /// InvalidCastException, unlike Unity, which then removes just that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject o = target as GameObject ?? ((Component)target).gameObject;
            o.transform.Root().gameObject.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal List<Component> components = new List<Component>();
        internal bool inScene, dead, kept;
        public Transform transform;

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (inScene) Engine.objects.Add(this);
            Engine.changed = true;
            this.inScene = inScene;
        }

        internal override bool Alive { get { return !dead; } }

        // A prefab: not in the scene, so it runs nothing; Instantiate makes its copies.
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.changed = true;
            if (inScene && !Engine.loading) Engine.Send(c, "Awake");
            return c;
        }

        public Component AddComponent(string className)
        {
            return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray()) Engine.Send(c, methodName, value);
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && !o.dead); }
        public static GameObject FindWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.tag == tag && !o.dead); }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            GameObject clone = new GameObject(name, true) { tag = tag };
            copies[this] = clone;
            copies[transform] = clone.transform;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localRotation = transform.localRotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component c in components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                copies[c] = copy;
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copies).transform.SetParent(clone.transform);
            }
            return clone;
        }

        // Awake for each component, as the object enters the scene.
        internal void Enter()
        {
            foreach (Component c in components.ToArray()) Engine.Send(c, "Awake");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal override bool Alive { get { return !gameObject.dead; } }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public NetworkView networkView { get { return GetComponent<NetworkView>(); } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(new Engine.Coroutine { owner = this, routine = routine });
        }
    }
}
