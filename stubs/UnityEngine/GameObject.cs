// Stand-in for the Unity engine: objects, components and the plain transform hierarchy
// (position is the parent's position plus localPosition; no rotation or scale is inherited).
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class GameObject {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Turning an object on sends OnEnable to the scripts that it brings to life.</summary>
        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            activeSelf = value;
            // Deactivating stops the object's coroutines but sends no OnDisable, which Unity calls
            // on the object's enabled scripts.
            if(!value) Engine.StopInactiveCoroutines();
            else if(!was) Engine.Enable(this);
        }

        public T AddComponent<T>() where T : Component, new() {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.components.Add(c);
            if(c is MonoBehaviour m && activeInHierarchy) Engine.Call(m, "OnEnable");
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// A tag with no active object gives null, and so does a tag that is not defined, where
        /// Unity throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) {
            Coroutine c = new Coroutine(this, routine);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class Transform : Component, IEnumerable {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        private Transform parentT;
        private readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the world position, as Unity's SetParent does.</summary>
        public Transform parent {
            get => parentT;
            set {
                Vector3 p = position;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Vector3 position {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
