// Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): plain objects in the stand-in's scene list, with the engine's rules for
// activation, copying, destroying, parenting and messages, and no native engine behind them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Copies a GameObject, or the object of a Component, with its children and components into
        /// the loaded scene, and gives back the copy of what was passed.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Copy(source);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeSelf)
            {
                Host.Activate(copy, true);
            }
            if (original is GameObject)
            {
                return copy as T;
            }
            return copy.components[source.components.IndexOf((Component)(Object)original)] as T;
        }

        static GameObject Copy(GameObject source)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component part in source.components.Skip(1))
            {
                // A shallow copy, so list, array and other reference fields of a script are shared
                // by the original and the clone; the engine copies serialized fields, so its clone
                // gets lists and arrays of its own.
                Component clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is Behaviour script)
                {
                    script.awoken = script.enabledNow = script.started = false;
                    script.routines = new List<Routine>();
                }
                copy.components.Add(clone);
            }
            foreach (Transform child in source.transform.children)
            {
                Copy(child.gameObject).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Removes the object, with its children, at the end of the frame, or once that much game
        /// time has passed.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool removed;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool inScene { get { return !removed && !transform.root.gameObject.prefab; } }
        internal bool live { get { return inScene && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
            {
                Host.Activate(this, value);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            components.Add(part);
            if (live && part is Behaviour script)
            {
                Host.Wake(script);
            }
            return part;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            return transform.GetComponentInParent<T>();
        }

        public static GameObject Find(string name)
        {
            // Compares the whole name; the engine's Find also reads a name with "/" as a path
            // through children, which this stub does not.
            return Host.Live().FirstOrDefault(g => g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.Live().FirstOrDefault(g => g.tag == tag);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the method of that name on every script of this object and of each parent.
        /// </summary>
        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            // options is ignored, so a message that no script receives passes silently even with
            // RequireReceiver, where the engine logs an error.
            for (Transform t = transform; t != null; t = t.parent)
            {
                Host.Send(t.gameObject, methodName, value);
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool awoken;
        internal bool enabledNow;
        internal bool started;
        internal List<Routine> routines = new List<Routine>();
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine up to its first yield now, and on from there in the frames that follow.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(this, routine);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    internal class Routine
    {
        internal IEnumerator steps;
        internal int frame;
        internal float until;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        internal Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        /// <summary>
        /// Keeps the world position and rotation, as the engine does.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            bool was = gameObject.activeInHierarchy;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = worldPosition;
            rotation = worldRotation;
            if (was != gameObject.activeInHierarchy)
            {
                Host.Activate(gameObject, !was);
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string childName)
        {
            // Looks only at direct children by exact name; the engine's Transform.Find also takes
            // "/" paths to deeper children.
            return children.FirstOrDefault(c => c.name == childName);
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Translate(Vector3 translation)
        {
            position = position + TransformDirection(translation);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
