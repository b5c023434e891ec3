// Stand-in for the Unity engine: GameObject, Component, Transform and MonoBehaviour.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        /// <summary>
        /// Any tag string is accepted here, unlike Unity, which throws for a tag that is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T component = t.gameObject.GetComponent<T>();
                if (component != null) return component;
            }
            return default;
        }

        /// <summary>Hiding stops the coroutines beneath; showing wakes (Awake) what had not been active yet.</summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            if (!value)
            {
                Engine.Deactivated();
                return;
            }
            foreach (GameObject go in Engine.objects.ToArray())
            {
                if (go.activeInHierarchy && go.IsUnder(transform)) Engine.Awaken(go);
            }
        }

        bool IsUnder(Transform ancestor)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t == ancestor) return true;
            }
            return false;
        }

        public void SendMessage(string methodName, object value)
        {
            if (components.OfType<MonoBehaviour>().ToArray().Count(b => Engine.Call(b, methodName, value)) == 0)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Matches the name only, unlike Unity, which also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();

        public override string ToString() => name;
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get; set; }

        /// <summary>Rotation only shows on screen, and nothing is drawn here.</summary>
        public void Rotate(float xAngle, float yAngle, float zAngle) { }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Runs the first step even on an inactive object, unlike Unity, which refuses to start a
        /// coroutine there.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
    }
}
