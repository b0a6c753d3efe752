// A plain stand-in for the Unity engine: only what the scripts call, and Engine, which runs their frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public struct Quaternion
{
}

public class Object
{
    /// <summary>
    /// Unlike Unity, the copy keeps the original's name with no (Clone) suffix, always starts
    /// active, and gets a shallow field-by-field copy of each component.
    /// </summary>
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        GameObject copy = new GameObject(original.gameObject.name) { tag = original.tag };
        copy.components = original.gameObject.components.Select(component =>
        {
            Component clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            return clone;
        }).ToList();
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy.GetComponent<T>();
    }

    /// <summary>
    /// Only destroyed GameObjects are removed, at the end of Frame; destroying a component here
    /// does nothing, whereas Unity removes that component from its object.
    /// </summary>
    public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
}

public class GameObject : Object
{
    public string name, tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform => GetComponent<Transform>();

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public void SetActive(bool value) => activeSelf = value;

    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class Transform : Component
{
    public Vector3 position, localScale = new Vector3(1, 1, 1);
    public Quaternion rotation;

    public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);
}

public class MonoBehaviour : Component
{
    public static void print(object message) => Console.WriteLine(message);
}

public class SpriteRenderer : Component
{
    public bool enabled = true;
}

public class Collider : Component
{
}

public class Camera : Component
{
    public float orthographicSize, aspect;

    public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>();
}

public static class Random
{
    static System.Random random = new();

    public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);

    public static int Range(int min, int max) => random.Next(min, max);
}

public static class Time
{
    public static float deltaTime;
}

public static class Input
{
    // Set by the host.
    public static Dictionary<string, float> axes = new();

    /// <summary>
    /// An axis that was never set gives 0 here, where Unity throws for an axis name that is not set
    /// up.
    /// </summary>
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
}

// Each kept in a file of its own in the working folder, so they outlive the program.
public static class PlayerPrefs
{
    public static int GetInt(string key, int defaultValue = 0) => File.Exists(key + ".pref") ? int.Parse(File.ReadAllText(key + ".pref")) : defaultValue;

    public static void SetInt(string key, int value) => File.WriteAllText(key + ".pref", value.ToString());
}

public static class Engine
{
    public static List<GameObject> objects = new();
    internal static List<Object> destroyed = new();
    static HashSet<MonoBehaviour> started = new();

    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        // Objects instantiated during Start are started in the same frame.
        for (int i = 0; i < objects.Count; i++)
        {
            // Start goes to scripts on inactive objects too, unlike Unity, which waits until an
            // object is active.
            Send(Scripts(objects[i]).Where(started.Add), "Start");
        }
        Send(objects.Where(o => o.activeSelf).SelectMany(Scripts), "Update");

        List<GameObject> solid = objects.Where(o => o.activeSelf && o.GetComponent<Collider>() != null).ToList();
        List<(GameObject, GameObject)> overlapping = solid.SelectMany(a => solid.Where(b => b != a && Overlap(a.transform, b.transform)).Select(b => (a, b))).ToList();
        foreach ((GameObject a, GameObject b) in overlapping)
        {
            Send(Scripts(a), "OnTriggerStay", b.GetComponent<Collider>());
        }

        objects.RemoveAll(destroyed.Contains);
        destroyed.Clear();
    }

    // A collider is a box at its object's position, sized by its localScale; the game is flat.
    static bool Overlap(Transform a, Transform b) => Math.Abs(a.position.x - b.position.x) * 2 < a.localScale.x + b.localScale.x
        && Math.Abs(a.position.y - b.position.y) * 2 < a.localScale.y + b.localScale.y;

    static IEnumerable<MonoBehaviour> Scripts(GameObject o) => o.components.OfType<MonoBehaviour>();

    // Unity calls these methods by name, private ones too.
    static void Send(IEnumerable<MonoBehaviour> scripts, string method, params object[] args)
    {
        foreach (MonoBehaviour script in scripts.ToList())
        {
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
        }
    }
}
