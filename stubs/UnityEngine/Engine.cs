// Stand-in for the Unity engine's player loop: not part of Unity's API, but what its host program does.
// A host registers scenes (code that creates a scene's objects and sets their fields), loads one and
// runs frames: Start, Update, Invoke, coroutines, OnGUI, then a pending LoadLevel. Time moves a fixed
// step a frame, with no sleeping. Input, GUI draws and sounds pass through here to and from the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 1f / 35f;

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Coroutine handle;
            public object waitingFor;
            public int yieldFrame;
            public float resumeTime;
        }

        private sealed class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float time;
        }

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Pending> invokes = new List<Pending>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        private static bool building;
        private static string nextScene;
        private static int frame;

        /// <summary>The scene loaded last, its objects, and whether Application.Quit was called.</summary>
        public static string SceneName { get; private set; }
        public static bool HasQuit { get; set; }
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy).ToList(); } }

        /// <summary>What the last OnGUI drew, the clips played since the host last cleared the list,
        /// and what a script threw (logged and passed over, as the engine does).</summary>
        public static readonly List<GUI.Drawn> Drawn = new List<GUI.Drawn>();
        public static readonly List<string> Sounds = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            nextScene = null;
            foreach (GameObject o in objects.ToList())
                Destroy(o);
            invokes.Clear();
            Drawn.Clear();
            GUI.Reset();
            SceneName = name;
            List<MonoBehaviour> loaded;
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                loaded = behaviours.ToList();
                building = false;
            }
            foreach (MonoBehaviour behaviour in loaded)
                Serializer.Fill(behaviour);
            foreach (MonoBehaviour behaviour in loaded)
                Awake(behaviour);
        }

        internal static void LoadLevel(string name)
        {
            nextScene = name;
        }

        /// <summary>One frame of the game loop.</summary>
        public static void Frame()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.awoken && !b.started && Live(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && Live(b))
                    Call(b, "Update", null);
            foreach (Pending p in invokes.ToList())
                if (p.time <= Time.time && invokes.Remove(p) && Live(p.owner))
                    Call(p.owner, p.method, null);
            foreach (Routine r in routines.ToList())
                if (routines.Contains(r) && Ready(r))
                    Resume(r);
            GUI.BeginFrame();
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && Live(b))
                    Call(b, "OnGUI", null);
            Input.EndFrame();
            if (nextScene != null)
                LoadScene(nextScene);
            frame++;
            Time.time += Step;
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds; t += Step)
                Frame();
        }

        /// <summary>Host input for the next frame: a click of the left button at a GUI point (y from
        /// the top), text typed into the focused field, a key pressed, or a drag with a button held.</summary>
        public static void Click(float x, float yFromTop)
        {
            Input.mousePosition = new Vector3(x, Screen.height - yFromTop, 0f);
            Input.Press(0);
        }

        public static void Type(string text)
        {
            Input.inputString += text;
        }

        /// <summary>A key pressed; Backspace also reaches the focused field, as the character '\b'.</summary>
        public static void Press(KeyCode key)
        {
            Input.keysDown.Add(key);
            if (key == KeyCode.Backspace)
                Input.inputString += "\b";
        }

        public static void Drag(int button, Vector3 mousePosition, float dx, float dy)
        {
            Input.mousePosition = mousePosition;
            Input.held[button] = true;
            Input.axes["Mouse X"] = dx;
            Input.axes["Mouse Y"] = dy;
        }

        private static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.gameObject.activeInHierarchy;
        }

        internal static void Add(GameObject o)
        {
            objects.Add(o);
        }

        internal static void Added(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
            if (!building)
            {
                Serializer.Fill(behaviour);
                Awake(behaviour);
            }
        }

        private static void Awake(MonoBehaviour b)
        {
            if (!b.awoken && Live(b))
            {
                b.awoken = true;
                Call(b, "Awake", null);
            }
        }

        internal static void Activated(GameObject o)
        {
            if (!building)
                foreach (MonoBehaviour b in behaviours.ToList())
                    Awake(b);
        }

        /// <summary>Before an object goes inactive: its behaviours and those below it lose their
        /// coroutines and get OnDisable.</summary>
        internal static void Deactivating(GameObject o)
        {
            if (!o.activeInHierarchy)
                return;
            foreach (Transform child in o.transform.children.ToList())
                Deactivating(child.gameObject);
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
            {
                StopCoroutines(b);
                if (b.awoken)
                    Call(b, "OnDisable", null);
            }
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            routines.RemoveAll(r => r.owner == (object)b);
        }

        /// <summary>A component (the scripts destroy only sounds) leaves its object; an object goes
        /// with its children.</summary>
        internal static void Destroy(Object target)
        {
            Component component = target as Component;
            if (component != null)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject o = target as GameObject;
            if (o == null || o.destroyed)
                return;
            Deactivating(o);
            foreach (Transform child in o.transform.children.ToList())
                Destroy(child.gameObject);
            o.transform.parent = null;
            foreach (Component c in o.components)
            {
                c.destroyed = true;
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null)
                    behaviours.Remove(b);
            }
            o.destroyed = true;
            objects.Remove(o);
        }

        internal static Type FindType(string name)
        {
            Type type;
            if (!types.TryGetValue(name, out type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies()
                    .SelectMany(a => a.GetTypes())
                    .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            return type;
        }

        /// <summary>Calls a method of a behaviour by name, with the value converted to its parameter's
        /// type; a method that returns IEnumerator runs as a coroutine.</summary>
        internal static void Call(MonoBehaviour b, string name, object value)
        {
            MethodInfo method;
            string key = b.GetType().FullName + "." + name;
            if (!methods.TryGetValue(key, out method))
            {
                method = b.GetType()
                    .GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null)
                return;
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) };
            try
            {
                IEnumerator routine = method.Invoke(b, args) as IEnumerator;
                if (routine != null)
                    StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Pending { owner = owner, method = method, time = Time.time + delay });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body, handle = new Coroutine() };
            routines.Add(r);
            Resume(r);
            return r.handle;
        }

        private static bool Ready(Routine r)
        {
            if (frame <= r.yieldFrame)
                return false;
            Coroutine other = r.waitingFor as Coroutine;
            if (other != null)
                return other.done;
            return Time.time >= r.resumeTime;
        }

        private static void Resume(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Fail(e);
                more = false;
            }
            if (!more)
            {
                routines.Remove(r);
                r.handle.done = true;
                return;
            }
            r.waitingFor = r.body.Current;
            r.yieldFrame = frame;
            WaitForSeconds wait = r.waitingFor as WaitForSeconds;
            r.resumeTime = wait == null ? 0f : Time.time + wait.seconds;
        }

        private static void Fail(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine(e);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// What the engine's serializer leaves in a loaded component: public string, array and [Serializable]
    /// class fields are never null (an empty string or array, a new instance), all the way down.
    /// </summary>
    internal static class Serializer
    {
        internal static void Fill(object target)
        {
            Fill(target, 0);
        }

        private static void Fill(object target, int depth)
        {
            if (depth > 7)
                return;
            foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.IsInitOnly)
                    continue;
                Type type = field.FieldType;
                object value = field.GetValue(target);
                if (value == null && type == typeof(string))
                    field.SetValue(target, string.Empty);
                else if (value == null && type.IsArray)
                    field.SetValue(target, value = Array.CreateInstance(type.GetElementType(), 0));
                else if (value == null && Serialized(type))
                    field.SetValue(target, value = Activator.CreateInstance(type));
                if (value != null && Serialized(type))
                    Fill(value, depth + 1);
                else if (value != null && type.IsArray && Serialized(type.GetElementType()))
                    foreach (object element in (Array)value)
                        if (element != null)
                            Fill(element, depth + 1);
            }
        }

        private static bool Serialized(Type type)
        {
            return type.IsClass && !type.IsAbstract && type.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Object).IsAssignableFrom(type) && !(type.Namespace ?? string.Empty).StartsWith("System")
                && type.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}
