// Stand-in for the Unity engine: objects, components, behaviours and transforms. It keeps what the
// scripts set; Engine runs their messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Instantiate(original, position, rotation, null);
        }

        // Copies the object with its components and children; references inside the copied tree
        // point at the copies.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            copy.name = original.name + "(Clone)";
            foreach (Object made in copies.Values)
            {
                if (made is Component && !(made is Transform))
                {
                    for (Type type = made.GetType(); type != null; type = type.BaseType)
                    {
                        foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Only fields holding a single Object are remapped, so references
                            // inside arrays or lists still point at the originals, unlike Unity,
                            // which also remaps serialized arrays and lists.
                            if (field.GetValue(made) is Object target && copies.TryGetValue(target, out Object mapped))
                            {
                                field.SetValue(made, mapped);
                            }
                        }
                    }
                }
            }
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.InScene && copy.ActiveInHierarchy)
            {
                Engine.Activate(copy);
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = original.transform is RectTransform ? new GameObject(original.name, typeof(RectTransform)) : new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.Components)
            {
                if (!(component is Transform))
                {
                    // MemberwiseClone copies every field, private unserialized ones included, and
                    // the copy shares lists and arrays with the original, unlike Unity, which
                    // copies only serialized fields.
                    Component made = (Component)component.MemberwiseClone();
                    if (made is MonoBehaviour behaviour)
                    {
                        behaviour.Awoken = false;
                        behaviour.Started = false;
                    }
                    copy.Components.Add(made);
                    copies[component] = made;
                }
            }
            foreach (Transform child in original.transform.Children)
            {
                Copy(child.gameObject, copies).transform.Attach(copy.transform);
            }
            return copy;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject can be destroyed here: passing a component throws an
            // InvalidCastException, while Unity removes just that component.
            Engine.Destroy((GameObject)obj, t);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool IsPrefab;
        internal bool Destroyed;
        bool active = true;

        public string tag = "Untagged";
        public int layer;

        // new GameObject(name, typeof(RectTransform)) gives a UI object; other types are added.
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Components.Add(transform);
            Engine.Objects.Add(this);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool ActiveInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy); }
        }

        // Part of the loaded scene: not destroyed and not under a prefab.
        internal bool InScene
        {
            get { return !Destroyed && (transform.parent == null ? !IsPrefab : transform.parent.gameObject.InScene); }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.Objects)
            {
                if (go.name == name && go.InScene && go.ActiveInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            bool was = ActiveInHierarchy;
            active = value;
            if (!was && ActiveInHierarchy && InScene)
            {
                Engine.Activate(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            Components.Add(component);
            if (component is MonoBehaviour behaviour && InScene && ActiveInHierarchy)
            {
                Engine.Enable(behaviour);
            }
            return component;
        }

        public void SendMessage(string methodName)
        {
            Engine.Send(this, methodName, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so toggling it sends no OnEnable or OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        // Runs at once to its first yield.
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, while Unity returns a Coroutine that StopCoroutine can take.
            Engine.StartRoutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        }
    }

    // Position and rotation go through the parent's; scale is left out.
    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : parentTransform.rotation.Inverse() * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : parentTransform.rotation.Inverse() * value; }
        }

        // Degrees from 0 to 360, undoing Quaternion.Euler.
        public Vector3 eulerAngles
        {
            // Read-only here; Unity's eulerAngles can also be set.
            get
            {
                Quaternion q = rotation;
                double x = Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
                double y = Math.Atan2(2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y));
                double z = Math.Atan2(2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z));
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(double radians)
        {
            return (float)((radians * 180 / Math.PI + 360) % 360);
        }

        // Setting it keeps the world position and rotation.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 keptPosition = position;
                Quaternion keptRotation = rotation;
                Attach(value);
                position = keptPosition;
                rotation = keptRotation;
            }
        }

        internal void Attach(Transform value)
        {
            if (parentTransform != null)
            {
                parentTransform.Children.Remove(this);
            }
            parentTransform = value;
            if (value != null)
            {
                value.Children.Add(this);
            }
        }

        public Vector3 up
        {
            get { return rotation * new Vector3(0, 1, 0); }
        }

        public Vector3 right
        {
            get { return rotation * new Vector3(1, 0, 0); }
        }

        // Along the object's own axes.
        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(new Vector3(xAngle, yAngle, zAngle));
        }
    }

    /// <summary>
    /// Empty here: none of Unity's anchors, pivot or sizeDelta exist.
    /// </summary>
    public class RectTransform : Transform
    {
    }

    public class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
