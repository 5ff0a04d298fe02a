// A stand-in for the Unity engine, not Unity: the called members and a plain player loop, which
// prints a line for what the engine would show or play.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector3(Vector2 v) => new(v.x, v.y, 0);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public class Object { public virtual string name { get; set; } }

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    public Transform transform;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.name == name);

    /// <summary>
    /// SendMessage here calls the method on each component that has it and does nothing when none
    /// does; Unity by default logs an error when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null) =>
        components.ForEach(c => Engine.Call(c, methodName, value));
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public override string name => gameObject.name;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Transform : Component { public Vector3 position, localScale = new(1, 1, 1); }
public class Behaviour : Component { public bool enabled = true; }
public class MonoBehaviour : Behaviour { internal bool started; }

public class Collider2D : Behaviour { }
public class BoxCollider2D : Collider2D { }
public class BoxCollider : Behaviour { }
public class AudioClip : Object { }

public class Animator : Component
{
    readonly Dictionary<string, bool> bools = new();

    public void SetBool(string id, bool value)
    {
        if (bools.GetValueOrDefault(id) != value)
            Console.WriteLine($"{name}: {id} = {value}");
        bools[id] = value;
    }
}

public class AudioSource : Component
{
    public AudioClip clip;
    public void Play() => Console.WriteLine($"{name}: plays {clip.name}");
}

public static class Random
{
    public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public enum KeyCode { Mouse0 }
public enum TouchPhase { Began }
public struct Touch { public TouchPhase phase; public Vector2 position; }

public static class Input
{
    public static Vector3 mousePosition;
    public static List<Touch> touches = new();
    public static HashSet<KeyCode> pressed = new(), released = new();
    public static int touchCount => touches.Count;
    public static Touch GetTouch(int index) => touches[index];
    public static bool GetKeyUp(KeyCode key) => released.Contains(key);
}

public struct Ray { public Vector3 origin; }
public struct RaycastHit { public Transform transform; }

public class Camera
{
    public static Camera main = new();
    /// <summary>
    /// Unlike Unity, screen and world points are the same here, and rays have no direction:
    /// Physics.Raycast hits the last enabled BoxCollider object whose box holds the point.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    public Ray ScreenPointToRay(Vector3 position) => new() { origin = position };
}

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = new() { transform = Engine.Under(ray.origin, Engine.Enabled<BoxCollider>)?.transform };
        return hit.transform != null;
    }
}

public static class Application
{
    public static bool hasQuit;

    /// <summary>
    /// Unity closes the player; here only hasQuit is set, which Program's read loop checks.
    /// </summary>
    public static void Quit()
    {
        hasQuit = true;
        Console.WriteLine("quit");
    }
}

// The host: the scene's objects in layout order, and the player loop.
public static class Engine
{
    public static List<GameObject> scene = new();
    static GameObject mouseTarget;

    public static void Reset()
    {
        scene.Clear();
        mouseTarget = null;
        Application.hasQuit = false;
        Frame(); // clears the input
    }

    public static void Frame()
    {
        var scripts = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        foreach (var script in scripts.Where(s => !s.started))
        {
            script.started = true;
            Call(script, "Start");
        }
        foreach (var a in scene)
            foreach (var b in scene)
                if (a != b && Enabled<Collider2D>(a) && Enabled<Collider2D>(b) && Overlaps(a.transform, b.transform.position, b.transform.localScale))
                    a.SendMessage("OnTriggerStay2D", b.GetComponent<Collider2D>());
        if (Input.pressed.Contains(KeyCode.Mouse0))
        {
            mouseTarget = Under(Input.mousePosition, g => Enabled<Collider2D>(g) || Enabled<BoxCollider>(g));
            mouseTarget?.SendMessage("OnMouseDown");
        }
        if (Input.released.Contains(KeyCode.Mouse0))
        {
            mouseTarget?.SendMessage("OnMouseUp");
            mouseTarget = null;
        }
        // Start and Update run on every script here, even with enabled false; Unity skips disabled
        // behaviours.
        foreach (var script in scripts)
            Call(script, "Update");
        Input.pressed.Clear();
        Input.released.Clear();
        Input.touches.Clear();
    }

    internal static void Call(Component component, string method, object value = null)
    {
        var m = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(component, m.GetParameters().Length == 0 ? null : new[] { value });
    }

    internal static bool Enabled<T>(GameObject g) where T : Behaviour => g.GetComponent<T>() is { enabled: true };

    internal static GameObject Under(Vector3 point, Func<GameObject, bool> collides) =>
        scene.LastOrDefault(g => collides(g) && Overlaps(g.transform, point, default));

    static bool Overlaps(Transform a, Vector3 position, Vector3 size) =>
        Math.Abs(a.position.x - position.x) * 2 < a.localScale.x + size.x
        && Math.Abs(a.position.y - position.y) * 2 < a.localScale.y + size.y;
}
}

namespace UnityEngine.SceneManagement
{
public static class SceneManager
{
    /// <summary>
    /// Only prints the name; Unity would load the scene.
    /// </summary>
    public static void LoadScene(string sceneName) => Console.WriteLine("scene " + sceneName);
}
}

namespace UnityEngine.Video
{
public class VideoPlayer : Behaviour
{
    public delegate void EventHandler(VideoPlayer source);
    public event EventHandler loopPointReached;
    // No video is decoded: the end comes at once.
    public void Play() => loopPointReached?.Invoke(this);
}
}

namespace UnityEngine.Events { }
