// Stand-in for the game engine (UnityEngine), not the engine itself: only the members that src/
// and the host call. One static world: scenes that the host builds in code, frames of 0.02 s,
// messages found by reflection, coroutines and Invoke on scaled time, box physics and
// PlayerPrefs kept in a file in the working directory.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine;

public class Object
{
    public string name;
    internal bool destroyed;

    public static implicit operator bool(Object obj)
    {
        return obj != null && !obj.destroyed;
    }

    /// <summary>
    /// Copies a GameObject with its children and components into the scene. References that
    /// point inside the copied hierarchy are pointed at the copies, as the engine does.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var map = new Dictionary<Object, Object>();
        // Only a GameObject can be copied, and any other Object throws an invalid cast, while
        // Unity also copies a component together with its object.
        GameObject copy = ((GameObject)original).Copy(null, map);
        copy.name = original.name + "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component component in map.Values.OfType<Component>())
        {
            for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(component);
                    if (value is Object reference && map.TryGetValue(reference, out Object mapped))
                    {
                        field.SetValue(component, mapped);
                    }
                    else if (value is Object[] array)
                    {
                        var copied = (Object[])array.Clone();
                        for (int i = 0; i < copied.Length; i++)
                        {
                            if (copied[i] != null && map.TryGetValue(copied[i], out Object item))
                            {
                                copied[i] = item;
                            }
                        }
                        field.SetValue(component, copied);
                    }
                }
            }
        }
        Engine.Refresh(copy);
        return copy;
    }
}

public sealed class GameObject : Object
{
    /// <summary>
    /// Any string is accepted as a tag, where Unity throws for a tag that is not defined in the
    /// project.
    /// </summary>
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public bool activeSelf { get { return active; } }

    public bool activeInHierarchy
    {
        get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value)
    {
        if (active == value)
        {
            return;
        }
        active = value;
        Engine.Refresh(this);
    }

    public T GetComponent<T>() where T : class
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T[] GetComponents<T>() where T : class
    {
        return components.OfType<T>().ToArray();
    }

    /// <summary>
    /// Nothing is sent when a component is added: Awake and OnEnable wait for a later Refresh,
    /// where Unity sends them at once on an active object.
    /// </summary>
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        return FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
        // An undefined tag just gives no match here, where Unity throws.
        return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
    }

    internal GameObject Copy(Transform parent, Dictionary<Object, Object> map)
    {
        var copy = new GameObject(name) { tag = tag, active = active };
        map[this] = copy;
        map[transform] = copy.transform;
        copy.transform.parent = parent;
        copy.transform.localPosition = transform.localPosition;
        copy.transform.localRotation = transform.localRotation;
        foreach (Component component in components)
        {
            Component clone = component.Clone();
            copy.components.Add(clone);
            map[component] = clone;
        }
        foreach (Transform child in transform.children)
        {
            child.gameObject.Copy(copy.transform, map);
        }
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() where T : class
    {
        return gameObject.GetComponent<T>();
    }

    internal virtual Component Clone()
    {
        return (Component)MemberwiseClone();
    }

    /// <summary>What the host's look shows of this component, or null.</summary>
    internal virtual string Shows()
    {
        return null;
    }
}

public class Transform : Component
{
    internal Vector3 localPosition;
    internal Quaternion localRotation = Quaternion.identity;
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Vector3 position
    {
        // There is no scale: the world position is the parent's position plus its rotation of the
        // local position, where Unity also applies the parents' scale.
        get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
        set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
    }

    public Quaternion rotation
    {
        get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
        set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
    }

    /// <summary>Keeps the world position and rotation, as the engine does.</summary>
    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
            Engine.Refresh(gameObject);
        }
    }

    public int childCount { get { return children.Count; } }

    public Transform GetChild(int index)
    {
        return children[index];
    }

    public Vector3 TransformPoint(Vector3 point)
    {
        return position + rotation * point;
    }

    public Vector3 TransformPoint(float x, float y, float z)
    {
        return TransformPoint(new Vector3(x, y, z));
    }

    public void LookAt(Vector3 worldPosition)
    {
        Vector3 direction = worldPosition - position;
        if (direction != Vector3.zero)
        {
            rotation = Quaternion.LookRotation(direction);
        }
    }

    public void Rotate(Vector3 eulers)
    {
        localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }
}

public class Behaviour : Component
{
    bool isEnabled = true;
    internal bool awoken, live, started;

    /// <summary>OnEnable and OnDisable come only on a real change.</summary>
    public bool enabled
    {
        get { return isEnabled; }
        set
        {
            if (isEnabled == value)
            {
                return;
            }
            isEnabled = value;
            Engine.Refresh(this);
        }
    }

    internal override Component Clone()
    {
        var clone = (Behaviour)base.Clone();
        clone.awoken = clone.live = clone.started = false;
        return clone;
    }
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        // The routine runs even on an inactive object, where Unity refuses with an error. Only
        // WaitForSeconds delays it: any other yielded value, a nested coroutine included, resumes
        // it the next frame, where Unity waits for the nested routine.
        Engine.Advance(new Engine.Routine { owner = this, body = routine });
        return new Coroutine();
    }

    public void Invoke(string methodName, float time)
    {
        InvokeRepeating(methodName, time, 0);
    }

    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Engine.clock + time, repeat = repeatRate });
    }

    public static void print(object message)
    {
        Debug.Log(message);
    }
}

public sealed class Coroutine
{
    internal Coroutine()
    {
    }
}

public sealed class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

/// <summary>
/// The world and its frame loop, for the host: the scene's objects, loading by build index,
/// activation, messages, coroutines, Invoke and physics.
/// </summary>
public static class Engine
{
    public const float FrameTime = 0.02f;

    /// <summary>Builds scene N's objects; set by the host.</summary>
    public static Action<int> sceneBuilder;
    public static readonly List<GameObject> objects = new List<GameObject>();
    public static readonly HashSet<string> keys = new HashSet<string>();
    public static bool quit;
    public static int scene;

    internal static double clock;
    internal static int frame = -1;
    internal static int pendingLoad = -1;
    static bool loading;
    static readonly List<Behaviour> pendingStarts = new List<Behaviour>();
    static readonly List<Routine> routines = new List<Routine>();
    internal static readonly List<Invocation> invokes = new List<Invocation>();
    static Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();
    static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public double due;
        public int frame;
    }

    internal class Invocation
    {
        public MonoBehaviour owner;
        public string method;
        public double due;
        public float repeat;
    }

    /// <summary>Starts the world afresh in scene N.</summary>
    public static void Open(int index)
    {
        Time.timeScale = 1;
        clock = 0;
        quit = false;
        keys.Clear();
        LoadScene(index);
    }

    /// <summary>
    /// One frame: pending Starts, physics, input, Update, coroutines and Invokes, LateUpdate,
    /// then the scene load asked for in it.
    /// </summary>
    public static void Frame(Action input = null)
    {
        frame++;
        clock += Time.deltaTime;
        while (pendingStarts.Count > 0)
        {
            List<Behaviour> batch = pendingStarts.ToList();
            pendingStarts.Clear();
            foreach (Behaviour behaviour in batch.Where(b => b.live && !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
        }
        Physics();
        if (input != null)
        {
            Run(input);
        }
        SendAll("Update");
        foreach (Routine routine in routines.ToList())
        {
            if (routines.Contains(routine) && routine.frame < frame && clock >= routine.due - 1e-5)
            {
                Advance(routine);
            }
        }
        foreach (Invocation invocation in invokes.ToList())
        {
            if (clock >= invocation.due - 1e-5)
            {
                invocation.due += invocation.repeat;
                if (invocation.repeat <= 0)
                {
                    invokes.Remove(invocation);
                }
                Send(invocation.owner, invocation.method);
            }
        }
        SendAll("LateUpdate");
        keys.Clear();
        if (pendingLoad >= 0)
        {
            LoadScene(pendingLoad);
        }
    }

    /// <summary>"name (x, y, z)" and what shows of the object, for the host's look.</summary>
    public static string Describe(GameObject gameObject)
    {
        var parts = new List<string> { gameObject.name + " " + gameObject.transform.position };
        if (gameObject.transform.rotation != Quaternion.identity)
        {
            Vector3 forward = gameObject.transform.rotation * Vector3.forward;
            parts.Add("facing " + Math.Round(Math.Atan2(forward.x, forward.z) * 180 / Math.PI) + "°");
        }
        parts.AddRange(gameObject.components.Select(c => c.Shows()).Where(s => !string.IsNullOrEmpty(s)));
        return string.Join(" ", parts);
    }

    static void LoadScene(int index)
    {
        pendingLoad = -1;
        foreach (Behaviour behaviour in objects.SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.live).ToList())
        {
            behaviour.live = false;
            Send(behaviour, "OnDisable");
        }
        foreach (GameObject gameObject in objects)
        {
            gameObject.destroyed = true;
            gameObject.components.ForEach(c => c.destroyed = true);
        }
        objects.Clear();
        pendingStarts.Clear();
        routines.Clear();
        invokes.Clear();
        contacts.Clear();
        scene = index;
        Debug.Log("scene " + index);
        loading = true;
        sceneBuilder(index);
        loading = false;
        foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
        {
            Refresh(root);
        }
    }

    /// <summary>
    /// Brings an object and its children in line with their activation: Awake the first time
    /// it is active, OnEnable and OnDisable on a change, coroutines stopped when inactive.
    /// </summary>
    internal static void Refresh(GameObject gameObject)
    {
        if (loading || gameObject.destroyed)
        {
            return;
        }
        foreach (Behaviour behaviour in gameObject.components.OfType<Behaviour>().ToList())
        {
            Refresh(behaviour);
        }
        if (!gameObject.activeInHierarchy)
        {
            routines.RemoveAll(r => r.owner.gameObject == gameObject);
        }
        foreach (Transform child in gameObject.transform.children.ToList())
        {
            Refresh(child.gameObject);
        }
    }

    internal static void Refresh(Behaviour behaviour)
    {
        if (loading || behaviour.destroyed)
        {
            return;
        }
        if (behaviour.gameObject.activeInHierarchy && !behaviour.awoken)
        {
            behaviour.awoken = true;
            Send(behaviour, "Awake");
        }
        bool live = behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        if (live && !behaviour.live)
        {
            behaviour.live = true;
            Send(behaviour, "OnEnable");
            if (!behaviour.started)
            {
                pendingStarts.Add(behaviour);
            }
        }
        else if (!live && behaviour.live)
        {
            behaviour.live = false;
            Send(behaviour, "OnDisable");
        }
    }

    /// <summary>Runs a coroutine to its next yield and schedules the one after.</summary>
    internal static void Advance(Routine routine)
    {
        bool more = false;
        Run(() => more = routine.body.MoveNext());
        if (!more)
        {
            routines.Remove(routine);
            return;
        }
        routine.frame = frame;
        routine.due = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
        if (!routines.Contains(routine))
        {
            routines.Add(routine);
        }
    }

    /// <summary>
    /// Touching boxes: triggers get Enter, then Stay each frame, then Exit when they part;
    /// solids get OnCollisionEnter once. An object never touches its own ancestors.
    /// </summary>
    static void Physics()
    {
        List<Collider> colliders = objects.Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();
        var now = new Dictionary<(Collider, Collider), bool>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                if (Touch(colliders[i], colliders[j]))
                {
                    // Any two enabled colliders that touch get messages here, where Unity needs a
                    // Rigidbody on one of them; OnCollisionStay and OnCollisionExit are never
                    // sent, unlike Unity.
                    now[(colliders[i], colliders[j])] = colliders[i].isTrigger || colliders[j].isTrigger;
                }
            }
        }
        foreach (KeyValuePair<(Collider a, Collider b), bool> pair in now)
        {
            bool was = contacts.TryGetValue(pair.Key, out bool wasTrigger) && wasTrigger == pair.Value;
            if (pair.Value)
            {
                SendPair(pair.Key.a, pair.Key.b, was ? "OnTriggerStay" : "OnTriggerEnter");
            }
            else if (!was)
            {
                SendPair(pair.Key.a, pair.Key.b, "OnCollisionEnter");
            }
        }
        foreach (KeyValuePair<(Collider a, Collider b), bool> pair in contacts)
        {
            if (pair.Value && !now.ContainsKey(pair.Key))
            {
                SendPair(pair.Key.a, pair.Key.b, "OnTriggerExit");
            }
        }
        contacts = now;
    }

    static bool Touch(Collider a, Collider b)
    {
        if (Within(a.transform, b.transform) || Within(b.transform, a.transform))
        {
            return false;
        }
        Vector3 apart = a.transform.position - b.transform.position;
        Vector3 reach = (a.size + b.size) * 0.5f;
        return Math.Abs(apart.x) < reach.x && Math.Abs(apart.y) < reach.y && Math.Abs(apart.z) < reach.z;
    }

    /// <summary>Whether the transform is the ancestor or one of its descendants.</summary>
    static bool Within(Transform transform, Transform ancestor)
    {
        for (Transform t = transform; t != null; t = t.parent)
        {
            if (t == ancestor)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>Goes to every MonoBehaviour of both objects, disabled ones too.</summary>
    static void SendPair(Collider a, Collider b, string message)
    {
        foreach ((Collider self, Collider other) in new[] { (a, b), (b, a) })
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
                {
                    return;
                }
                object argument = message == "OnCollisionEnter" ? new Collision { gameObject = other.gameObject } : other;
                Send(behaviour, message, argument);
            }
        }
    }

    static void SendAll(string message)
    {
        foreach (Behaviour behaviour in objects.ToList().SelectMany(o => o.components).OfType<Behaviour>().Where(b => b.started).ToList())
        {
            if (behaviour.live)
            {
                Send(behaviour, message);
            }
        }
    }

    /// <summary>Calls the named method, private ones too, if the behaviour's class has it.</summary>
    internal static void Send(Behaviour behaviour, string message, object argument = null)
    {
        Type type = behaviour.GetType();
        if (!messages.TryGetValue((type, message), out MethodInfo method))
        {
            for (Type t = type; method == null && t != typeof(Behaviour); t = t.BaseType)
            {
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == message);
            }
            messages[(type, message)] = method;
        }
        if (method != null)
        {
            Run(() => method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument }));
        }
    }

    /// <summary>An exception in a script is logged and the frame goes on, as in the engine.</summary>
    internal static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Exception cause = e is TargetInvocationException ? e.InnerException : e;
            Debug.Log(cause.GetType().Name + ": " + cause.Message);
        }
    }
}

public static class Time
{
    public static float timeScale = 1;

    /// <summary>
    /// Fixed at 0.02 s times timeScale, so a timeScale of 0.5 gives 0.01, where Unity's deltaTime
    /// follows the real frame time.
    /// </summary>
    public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
}

public static class Application
{
    public static int loadedLevel { get { return Engine.scene; } }

    /// <summary>Takes effect at the end of the frame.</summary>
    public static void LoadLevel(int index)
    {
        Engine.pendingLoad = index;
    }

    public static void OpenURL(string url)
    {
        // Logs the address instead of opening it.
        Debug.Log("open " + url);
    }

    public static void Quit()
    {
        Debug.Log("quit");
        // Only sets a flag: the frame runs to its end, then the host stops reading commands, where
        // a Unity player closes.
        Engine.quit = true;
    }
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Input
{
    public static bool GetKey(string name)
    {
        // True only during the one frame that follows the host's key command, because Frame clears
        // keys, while Unity gives true for every frame the key is held.
        return Engine.keys.Contains(name);
    }
}

public static class Screen
{
    /// <summary>
    /// A plain field, so setting it changes nothing, where Unity keeps the screen from dimming.
    /// </summary>
    public static int sleepTimeout;
}

public static class SleepTimeout
{
    public const int NeverSleep = -1;
}

/// <summary>Kept in PlayerPrefs.json in the working directory, so a save outlives the program.</summary>
public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.json";

    public static string GetString(string key)
    {
        return Read().TryGetValue(key, out string value) ? value : "";
    }

    public static void SetString(string key, string value)
    {
        Dictionary<string, string> prefs = Read();
        prefs[key] = value;
        // Writes the file on every call, where Unity keeps changes in memory until
        // PlayerPrefs.Save or quitting.
        File.WriteAllText(FileName, JsonSerializer.Serialize(prefs, new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
    }

    static Dictionary<string, string> Read()
    {
        return File.Exists(FileName)
            ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FileName))
            : new Dictionary<string, string>();
    }
}

public class Collider : Component
{
    public bool enabled = true;
    public bool isTrigger;
    /// <summary>
    /// Every collider here is a box of this size centred on its object, unlike Unity, where
    /// Collider is abstract and size belongs to BoxCollider.
    /// </summary>
    public Vector3 size = new Vector3(1, 1, 1);
}

public class Collision
{
    public GameObject gameObject;
}

public class Renderer : Component
{
    public bool enabled = true;

    internal override string Shows()
    {
        return enabled ? null : "hidden";
    }
}

public class Animator : Behaviour
{
    Dictionary<string, bool> bools = new Dictionary<string, bool>();

    /// <summary>
    /// Any name is stored and an unknown name reads back as false without a message, where Unity
    /// warns about a parameter that the controller lacks.
    /// </summary>
    public void SetBool(string name, bool value)
    {
        bools[name] = value;
    }

    public bool GetBool(string name)
    {
        return bools.TryGetValue(name, out bool value) && value;
    }

    internal override Component Clone()
    {
        var clone = (Animator)base.Clone();
        clone.bools = new Dictionary<string, bool>(bools);
        return clone;
    }

    internal override string Shows()
    {
        return string.Join(" ", bools.Where(b => b.Value).Select(b => b.Key));
    }
}

public enum RenderMode
{
    ScreenSpaceOverlay,
    ScreenSpaceCamera
}

public class Canvas : Behaviour
{
    public RenderMode renderMode;
}

/// <summary>
/// Can be made with new here, where Unity's Sprite has no public constructor and comes from
/// Sprite.Create.
/// </summary>
public class Sprite : Object
{
}

public struct Color
{
    public float r, g, b, a;
}

public static class Mathf
{
    public static float Clamp01(float value)
    {
        return Math.Clamp(value, 0f, 1f);
    }

    public static float Lerp(float a, float b, float t)
    {
        return a + (b - a) * Clamp01(t);
    }
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
    public static Vector3 up { get { return new Vector3(0, 1, 0); } }
    public static Vector3 down { get { return new Vector3(0, -1, 0); } }
    public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

    public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

    public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this * (1 / m) : zero; } }

    public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
    public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
    public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
    public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    public static Vector3 operator *(float d, Vector3 a) { return a * d; }

    /// <summary>Equal when closer than 1e-5, as in the engine.</summary>
    public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
    public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

    public override bool Equals(object other) { return other is Vector3 v && this == v; }
    public override int GetHashCode() { return (x, y, z).GetHashCode(); }

    public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

    public static Vector3 Cross(Vector3 a, Vector3 b)
    {
        return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

    public override string ToString()
    {
        return FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }
}

public struct Quaternion
{
    public float x, y, z, w;

    public Quaternion(float x, float y, float z, float w)
    {
        this.x = x;
        this.y = y;
        this.z = z;
        this.w = w;
    }

    public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

    public static Quaternion operator *(Quaternion a, Quaternion b)
    {
        return new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
    }

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var axis = new Vector3(q.x, q.y, q.z);
        Vector3 t = 2 * Vector3.Cross(axis, v);
        return v + q.w * t + Vector3.Cross(axis, t);
    }

    public static bool operator ==(Quaternion a, Quaternion b) { return Math.Abs(Dot(a, b)) > 1 - 1e-6f; }
    public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

    public override bool Equals(object other) { return other is Quaternion q && this == q; }
    public override int GetHashCode() { return (x, y, z, w).GetHashCode(); }

    static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

    public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

    static Quaternion AngleAxis(float degrees, Vector3 axis)
    {
        double half = degrees * Math.PI / 360;
        Vector3 a = axis.normalized * (float)Math.Sin(half);
        return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
    }

    /// <summary>About z, then x, then y, as in the engine.</summary>
    public static Quaternion Euler(float x, float y, float z)
    {
        return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
    }

    public static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        Vector3 axis = Vector3.Cross(from, to);
        float cos = Vector3.Dot(from.normalized, to.normalized);
        if (axis.magnitude < 1e-6f)
        {
            Vector3 side = Math.Abs(from.x) < 0.9f ? new Vector3(1, 0, 0) : Vector3.up;
            return cos > 0 ? identity : AngleAxis(180, Vector3.Cross(from, side));
        }
        return AngleAxis((float)(Math.Acos(Math.Clamp(cos, -1f, 1f)) * 180 / Math.PI), axis);
    }

    public static Quaternion LookRotation(Vector3 forward)
    {
        Vector3 f = forward.normalized;
        Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
        if (r == Vector3.zero)
        {
            return FromToRotation(Vector3.forward, f);
        }
        Vector3 u = Vector3.Cross(f, r);
        float trace = r.x + u.y + f.z;
        if (trace > 0)
        {
            float s = (float)Math.Sqrt(trace + 1) * 2;
            return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
        }
        if (r.x > u.y && r.x > f.z)
        {
            float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
            return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
        }
        if (u.y > f.z)
        {
            float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
            return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
        }
        float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
        return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
    }

    public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        float cos = Dot(a, b);
        if (cos < 0)
        {
            b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            cos = -cos;
        }
        double wa = 1 - t, wb = t;
        if (cos < 0.9995f)
        {
            double angle = Math.Acos(cos);
            wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
            wb = Math.Sin(t * angle) / Math.Sin(angle);
        }
        var q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
        float m = (float)Math.Sqrt(Dot(q, q));
        return new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
    }
}
