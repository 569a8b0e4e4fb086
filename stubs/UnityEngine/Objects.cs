// Stand-in for the Unity engine, not the engine itself: objects, components and behaviours, with
// only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // False for null and for destroyed objects.
        public static implicit operator bool(Object obj)
        {
            return (object)obj != null && !obj.destroyed;
        }

        // Copies the GameObject with its components' fields; references to the original's own
        // objects point at the copy's. The copy is live at once.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here; passing a component fails on this cast, while
            // Unity clones the component's whole object and returns the copied component.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)", null);
            copy.tag = source.tag;
            copy.components.Clear();
            Dictionary<Object, Object> map = new Dictionary<Object, Object> { { source, copy } };
            foreach (Component component in source.components)
            {
                // Fields are copied by MemberwiseClone, so a list or array held by a component
                // stays shared with the original, whereas Unity gives the copy its own.
                Component clone = component.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            copy.transform = (Transform)map[source.transform];
            foreach (Component clone in copy.components)
            {
                for (Type type = clone.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object value = field.GetValue(clone) as Object;
                        if ((object)value != null && map.ContainsKey(value))
                        {
                            field.SetValue(clone, map[value]);
                        }
                    }
                }
            }
            Engine.objects.Add(copy);
            Engine.Awaken(copy);
            return copy;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = (GameObject)Instantiate(original);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The object goes at the end of the frame t seconds from now.
        public static void Destroy(Object obj, float t = 0.0f)
        {
            // Only GameObjects can be destroyed here: a component fails the cast, while Unity
            // removes just that component.
            Engine.destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, Engine.objects)
        {
        }

        // A GameObject with no scene is a prefab: it lives only in its copies.
        internal GameObject(string name, List<GameObject> scene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (scene != null)
            {
                scene.Add(this);
            }
        }

        public Transform transform { get; internal set; }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public static GameObject Find(string name)
        {
            // The name must match whole; Unity also accepts a path with slashes through the
            // hierarchy.
            return Engine.objects.Find(o => o.active && o.name == name);
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        private Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (!Engine.building && Engine.objects.Contains(this))
            {
                Engine.Awaken(this);
            }
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
            {
                Engine.Call(behaviour, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public GUIText guiText
        {
            get { return GetComponent<GUIText>(); }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0.0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, time = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.behaviour == this && i.method == methodName);
        }

        internal override Component Clone()
        {
            MonoBehaviour clone = (MonoBehaviour)base.Clone();
            clone.awoken = clone.started = false;
            return clone;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        // There is no hierarchy: local and world rotation are one.
        public Quaternion localRotation
        {
            get { return rotation; }
            set { rotation = value; }
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        /// <summary>
        /// relativeTo is ignored and the turn is always about the object's own axes, whereas Unity
        /// turns about world axes for Space.World.
        /// </summary>
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }
}
