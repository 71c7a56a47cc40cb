// A plain stand-in for the Unity engine, not Unity: what src/ calls, under Unity's names, and
// the few members that the engine's part in example/ needs, marked "stand-in's own".
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) => (this.x, this.y) = (x, y);
    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
        t = System.Math.Clamp(t, 0, 1);
        return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }
    public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public struct Quaternion
{
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) => (this.r, this.g, this.b, this.a) = (r, g, b, a);
    public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
}

public class Object
{
    public string name;
    public static T FindObjectOfType<T>() where T : Object =>
        Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    /// <summary>
    /// Removes at once, so the object is gone before the next line runs; Unity removes it only
    /// after the current frame's updates.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is Component c)
            c.gameObject.components.Remove(c);
        else
            Engine.objects.Remove((GameObject)obj);
    }
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;
    public static GameObject Instantiate(GameObject original, Transform parent) =>
        Instantiate(original, parent.position, parent.rotation);
    // A field that pointed at the original or one of its components points at the copy's own.
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        foreach (var k in copy.components)
            foreach (var f in k.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                var v = f.GetValue(k);
                int i = original.components.IndexOf(v as Component);
                f.SetValue(k, i >= 0 ? copy.components[i] : v == original ? copy : v);
            }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        copy.Awaken();
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    internal bool persistent;
    internal List<Component> components = new();
    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }
    public Transform transform => GetComponent<Transform>();
    /// <summary>
    /// Only sets the flag and runs pending Awake calls; Unity also calls OnEnable or OnDisable, and
    /// deactivating there stops the object's coroutines, which this stub keeps resuming.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
        Awaken();
    }
    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    // The stand-in's own.
    public static GameObject FindWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag);
    /// <summary>
    /// A method missing on every script is skipped silently here, whereas Unity by default logs an
    /// error when nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            b.Call(methodName, value);
    }
    internal void Awaken()
    {
        if (activeSelf && Engine.objects.Contains(this))
            foreach (var b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                b.Call("Awake");
            }
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public Vector2 position
    {
        get => transform.position;
        set => transform.position = new Vector3(value.x, value.y, transform.position.z);
    }
}

public class Collider2D : Component
{
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Camera : Component
{
    public Color backgroundColor;
}

public class Animator : Component
{
    Dictionary<string, bool> parameters = new();
    // A new table on each write, so an instantiated copy never shares its original's.
    public void SetBool(string name, bool value) => parameters = new Dictionary<string, bool>(parameters) { [name] = value };
    public bool GetBool(string name) => parameters.GetValueOrDefault(name);
}

public class AudioSource : Component
{
    public bool isPlaying;
    /// <summary>
    /// isPlaying stays true for good here, whereas in Unity it turns false when the clip ends.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class MonoBehaviour : Component
{
    internal bool awoken, started;
    public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    internal void Call(string methodName, object value = null)
    {
        var m = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class WaitForSeconds
{
    internal float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public static class Time
{
    public static float deltaTime, timeScale = 1;
}

public static class Random
{
    static System.Random generator = new();
    public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
}

public static class Input
{
    // The stand-in's own: the input of the next frame.
    public static Dictionary<string, float> axes = new();
    public static HashSet<string> down = new();
    /// <summary>
    /// Returns the raw value set for the frame; Unity smooths keyboard axes toward the pressed
    /// value over time.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
    public static bool GetKeyDown(string name) => down.Contains(name);
}

public static class Screen
{
    public static bool fullScreen;
}

public static class QualitySettings
{
    static int level;
    public static void SetQualityLevel(int index) => level = index;
    public static int GetQualityLevel() => level;
}

public static class Application
{
    public static event System.Action quitting;
    public static void Quit() => quitting?.Invoke();
}

// The stand-in's own: the running scene, its frames and a reset.
public static class Engine
{
    public static List<GameObject> objects = new();
    static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new();

    // Keeps an object out of the scene until Instantiate copies it in.
    public static GameObject Prefab(GameObject g)
    {
        objects.Remove(g);
        return g;
    }
    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
            coroutines.Add((owner, routine));
    }
    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds * Time.timeScale;
        foreach (var g in objects.ToArray())
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
                if (g.activeSelf && objects.Contains(g) && g.components.Contains(b))
                {
                    if (!b.started)
                    {
                        b.started = true;
                        b.Call("Start");
                    }
                    b.Call("Update");
                }
        foreach (var c in coroutines.ToArray())
        {
            if (c.routine.Current is WaitForSeconds w && (w.seconds -= Time.deltaTime) > 0)
                continue;
            coroutines.Remove(c);
            if (objects.Contains(c.owner.gameObject))
                Resume(c.owner, c.routine);
        }
        foreach (var r in objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Rigidbody2D>())
            r.position = new Vector2(r.position.x + r.velocity.x * Time.deltaTime, r.position.y + r.velocity.y * Time.deltaTime);
        Input.axes.Clear();
        Input.down.Clear();
    }
    public static void Reset()
    {
        objects.Clear();
        coroutines.Clear();
        Time.timeScale = 1;
    }
}
