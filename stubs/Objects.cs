// Stand-in for Unity's engine (UnityEngine): game objects, components and their messages, with only the
// members that Hexudoku's scripts call. Not Unity's code: it lets the scripts run here; Engine runs the frames.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class Object
    {
        // Copies a game object with its children and components, as Unity instantiates a prefab.
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here: a component passed in throws
            // InvalidCastException, where Unity clones the component's object and returns the
            // copied component.
            GameObject source = (GameObject)original;
            return source.Copy(source.name + "(Clone)", null);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
            active = value;
        }

        public static GameObject Find(string name)
        {
            // The whole name is compared, so a slash is not read as a hierarchy path as in Unity.
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T)
                    return (T)component;
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            T found = GetComponent<T>();
            // Inactive children are searched too, where Unity skips them by default.
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        // Calls the method of that name on each MonoBehaviour of this object.
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                received |= Engine.Send(component as MonoBehaviour, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + methodName + " has no receiver!", this);
        }

        internal GameObject Copy(string copyName, Transform parent)
        {
            GameObject copy = new GameObject(copyName);
            copy.active = active;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject child = transform.GetChild(i).gameObject;
                child.Copy(child.name, copy.transform);
            }
            foreach (Component component in components)
            {
                if (component is Transform)
                    continue;
                copy.Attach(component.Clone());
            }
            return copy;
        }

        // Awake when a component is added.
        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            // Awake is sent at once, even on an inactive object, where Unity waits until the
            // object becomes active.
            Engine.Send(component as MonoBehaviour, "Awake", null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>() where T : Component
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                // The local position is kept, so the world position may change, unlike Unity's
                // parent setter.
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class Collider : Component
    {
    }

    // No physics here: Move moves its transform, with no collisions.
    public class CharacterController : Collider
    {
        public void Move(Vector3 motion)
        {
            transform.localPosition = transform.localPosition + motion;
        }
    }
}
