// Stands in for the Unity engine: the scene's objects and their components.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class GameObject
{
    internal static readonly List<GameObject> scene = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    public string tag = "Untagged";

    /// <summary>
    /// The name argument is ignored in this stub, unlike Unity, where it becomes the object's name.
    /// </summary>
    public GameObject(string name)
    {
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public Transform transform { get; }

    public bool activeSelf { get; private set; } = true;

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Only this object's flag changes here, and no OnEnable or OnDisable is sent, unlike Unity,
    /// where children also become inactive in the hierarchy.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
        return scene.Find(g => g.activeSelf && g.tag == tag);
    }

    internal void Send(string message, object argument)
    {
        foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
        {
            behaviour.Send(message, argument);
        }
    }
}

public class Component
{
    public GameObject gameObject { get; internal set; }

    public Transform transform
    {
        get { return gameObject.transform; }
    }

    public string tag
    {
        get { return gameObject.tag; }
    }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class Transform : Component
{
    readonly List<Transform> children = new List<Transform>();
    Vector3 worldPosition;

    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
        get { return worldPosition; }
        set
        {
            Vector3 delta = value - worldPosition;
            worldPosition = value;
            foreach (Transform child in children)
            {
                child.position += delta;
            }
        }
    }

    public Transform parent { get; private set; }

    /// <summary>
    /// This is a fixed world axis in this stub, unlike Unity, where right and up turn with the
    /// transform's rotation.
    /// </summary>
    public Vector3 right
    {
        get { return new Vector3(1, 0, 0); }
    }

    public Vector3 up
    {
        get { return new Vector3(0, 1, 0); }
    }

    public void SetParent(Transform parent)
    {
        if (this.parent != null)
        {
            this.parent.children.Remove(this);
        }
        this.parent = parent;
        if (parent != null)
        {
            parent.children.Add(this);
        }
    }
}

public class MonoBehaviour : Component
{
    internal bool awoken;
    internal bool started;
    List<(IEnumerator routine, int frame, float seconds)> coroutines = new List<(IEnumerator, int, float)>();

    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            coroutines.Add((routine, Time.frameCount, wait == null ? 0 : wait.seconds));
        }
    }

    internal void RunCoroutines()
    {
        List<(IEnumerator routine, int frame, float seconds)> due = coroutines.FindAll(c => Time.frameCount > c.frame && (Time.frameCount - c.frame) / 50f >= c.seconds);
        coroutines = coroutines.Except(due).ToList();
        foreach ((IEnumerator routine, int frame, float seconds) coroutine in due)
        {
            StartCoroutine(coroutine.routine);
        }
    }

    internal void Send(string message, params object[] arguments)
    {
        MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null && gameObject.activeSelf)
        {
            method.Invoke(this, arguments);
        }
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

public class Animator : Component
{
    readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

    public void SetBool(string name, bool value)
    {
        parameters[name] = value;
    }

    public bool GetBool(string name)
    {
        parameters.TryGetValue(name, out bool value);
        return value;
    }
}

public class SpriteRenderer : Component
{
    public Color color;
}

public class Camera : Component
{
    public float orthographicSize;

    public static Camera main
    {
        get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
    }
}

public class SerializeField : Attribute
{
}

public static class Debug
{
    /// <summary>
    /// Draws nothing in this stub, unlike Unity, which draws the line in the Scene view.
    /// </summary>
    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
    }
}

public static class Gizmos
{
    public static Color color;

    public static void DrawWireSphere(Vector3 center, float radius)
    {
    }
}
