// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: objects, components,
// the script lifecycle (Awake, Start, Update, OnGUI), Invoke by name, coroutines, Instantiate, and
// the frame driver that the start and the tests use to run the scene.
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

        /// <summary>
        /// Clones a GameObject with its components and children; references that lay inside the
        /// original's hierarchy point at their clones. Awake runs on the clone at once.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree((GameObject)original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Object copy in map.Values)
            {
                if (copy is Component component && !(copy is Transform))
                {
                    Remap(component, map);
                }
            }
            foreach (Object copy in map.Values)
            {
                if (copy is MonoBehaviour script)
                {
                    // Awake runs here on every cloned script, even on an inactive object, whereas
                    // Unity runs it only for scripts whose object is active in the hierarchy and
                    // waits for the rest until they are activated.
                    Engine.Awake(script);
                }
            }
            return clone;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.transform.parent = parent;
            go.activeSelf = source.activeSelf;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            go.transform.eulerAngles = source.transform.eulerAngles;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                var copy = (Component)component.MemberwiseClone();
                if (copy is MonoBehaviour script)
                {
                    script.awoken = false;
                    script.started = false;
                }
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void Remap(Component copy, Dictionary<Object, Object> map)
        {
            for (Type type = copy.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(copy) is Object target && map.TryGetValue(target, out Object clone))
                    {
                        field.SetValue(copy, clone);
                    }
                }
            }
        }

        /// <summary>Removes a component from its object.</summary>
        public static void Destroy(Component component)
        {
            // The component goes at once, whereas Unity destroys it at the end of the current
            // frame, so a GetComponent later in the same frame no longer finds it here but still
            // would in Unity.
            component.gameObject.components.Remove(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.target == this);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.invokes.Exists(i => i.target == this && i.method == methodName);
        }

        /// <summary>Runs the routine at once up to its first yield, then once per frame as its yields allow.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Engine.Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            Engine.Resume(coroutine);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is sent, and a first activation runs
            // no Awake, unlike Unity, which does both.
            activeSelf = value;
        }

        /// <summary>Adds a component; once the scene is loaded, a script's Awake runs at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (Engine.loaded && component is MonoBehaviour script)
            {
                Engine.Awake(script);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>This object's component first, then its children's, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            // Inactive objects are searched too, unlike Unity, whose GetComponentInChildren by
            // default returns only components on active objects.
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
            {
                found = transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>Calls the named method on every script of this object.</summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour script)
                {
                    Engine.Send(script, methodName);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.scene.Find(go => go.name == name && go.activeInHierarchy);
        }
    }

    /// <summary>
    /// Position, scale and rotation. This is a 2D scene: rotations turn about z only, and a
    /// parent moves its children without turning or scaling them.
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        float angle;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Kept in [0, 360).</summary>
        public Vector3 eulerAngles
        {
            get { return new Vector3(0, 0, angle); }
            set { angle = ((value.z % 360) + 360) % 360; }
        }

        public Quaternion rotation
        {
            get { return Quaternion.AboutZ(angle); }
            set { eulerAngles = new Vector3(0, 0, value.angle); }
        }

        public Transform FindChild(string name)
        {
            return children.Find(child => child.name == name);
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = new Vector3(0, 0, angle + eulers.z);
        }

        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }
    }

    /// <summary>
    /// The frame driver: loads the scene the start has built (Awake on all, then Start on all) and
    /// runs frames of a given length. The start steps real time, the tests simulated time.
    /// </summary>
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        internal class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float waitUntil;
            public int nextFrame;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loaded;
        internal static string pressedLabel;
        static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Empties the scene and resets the clock, as a new scene load does.</summary>
        public static void Clear()
        {
            scene.Clear();
            invokes.Clear();
            coroutines.Clear();
            loaded = false;
            pressedLabel = null;
            frame = 0;
            Time.time = 0;
            Time.deltaTime = 0;
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject MakePrefab(GameObject go)
        {
            scene.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                MakePrefab(child.gameObject);
            }
            return go;
        }

        public static void Load()
        {
            loaded = true;
            foreach (MonoBehaviour script in Scripts())
            {
                // Awake runs on every script in the scene, inactive objects included, whereas
                // Unity runs it only on active ones at load.
                Awake(script);
            }
            StartNew();
        }

        /// <summary>One frame: Start for new scripts, Update, due Invokes, waiting coroutines, OnGUI.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            StartNew();
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started && Runs(script))
                {
                    Send(script, "Update");
                }
            }
            for (Invocation next = NextDue(); next != null; next = NextDue())
            {
                if (next.rate > 0)
                {
                    next.due += next.rate;
                }
                else
                {
                    invokes.Remove(next);
                }
                Send(next.target, next.method);
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                // Coroutines go on even when their owner's object is inactive, whereas Unity stops
                // all coroutines of an object that is deactivated.
                if (coroutine.nextFrame <= frame && coroutine.waitUntil <= Time.time)
                {
                    Resume(coroutine);
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                if (Runs(script))
                {
                    // OnGUI is sent once per frame here, whereas Unity calls it several times per
                    // frame, once for each GUI event such as layout and repaint.
                    Send(script, "OnGUI");
                }
            }
            pressedLabel = null;
        }

        /// <summary>The next frame's OnGUI pass answers true for this button label.</summary>
        public static void PressGUI(string label)
        {
            pressedLabel = label;
        }

        /// <summary>Start for each script of an active object that has not had it yet.</summary>
        static void StartNew()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (!script.started && Runs(script))
                {
                    script.started = true;
                    Send(script, "Start");
                }
            }
        }

        static Invocation NextDue()
        {
            Invocation next = null;
            foreach (Invocation invocation in invokes)
            {
                if (invocation.due <= Time.time && (next == null || invocation.due < next.due))
                {
                    next = invocation;
                }
            }
            return next;
        }

        internal static void Awake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        internal static void Resume(Coroutine coroutine)
        {
            bool more;
            try
            {
                more = coroutine.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.nextFrame = frame + 1;
            if (coroutine.routine.Current is WaitForSeconds wait)
            {
                coroutine.waitUntil = Time.time + wait.seconds;
            }
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && script.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Scripts()
        {
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject go in scene.ToArray())
            {
                foreach (Component component in go.components)
                {
                    if (component is MonoBehaviour script)
                    {
                        scripts.Add(script);
                    }
                }
            }
            return scripts;
        }

        /// <summary>
        /// Calls a message or an invoked method by name, private or not, on the script's class or
        /// its base classes. As in Unity, an exception is logged and the frame goes on.
        /// </summary>
        internal static void Send(MonoBehaviour script, string methodName)
        {
            var key = (script.GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[key] = method;
            }
            try
            {
                // A missing method is passed over silently, whereas Unity logs an error when an
                // Invoke, or a SendMessage that no script receives, names a method that does not
                // exist.
                method?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}
