// Stands in for the Unity engine, which does not run here: it draws nothing, and plays scenes
// built in code, a frame each Engine.Step.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z) {
    public static Vector3 operator +(Vector3 a, Vector3 b) { return new(a.x + b.x, a.y + b.y, a.z + b.z); }
}

public struct Quaternion { }

public enum KeyCode { Space }

public class Transform {
    public Vector3 position;
}

public class GameObject {
    public string name;
    public bool active = true;
    public float destroyAt = float.MaxValue;
    public Transform transform = new();
    public Component[] components;

    public GameObject(string name, params Component[] components) {
        this.name = name;
        this.components = components;
        foreach (Component c in components) { c.gameObject = this; }
    }

    public void SetActive(bool value) { active = value; }
    public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
}

public class Component {
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }
    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    public Component Clone() { return (Component)MemberwiseClone(); }
}

public class MonoBehaviour : Component {
    public void StartCoroutine(string method) {
        // Only non-public methods are found here; Unity also starts public ones by name.
        IEnumerator routine = (IEnumerator)GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
        if (routine.MoveNext()) {
            Engine.coroutines.Add(routine);
        }
    }

    public static GameObject Instantiate(GameObject prefab, Vector3 position, Quaternion rotation) {
        GameObject copy = new(prefab.name, prefab.components.Select(c => c.Clone()).ToArray());
        // The copy sits at the prefab's position plus the given one, while Unity puts it at the
        // given position.
        copy.transform.position = prefab.transform.position + position;
        Engine.Add(copy);
        return copy;
    }

    public static void Destroy(GameObject obj, float seconds = 0) {
        obj.destroyAt = Math.Min(obj.destroyAt, Time.time + seconds);
    }
}

public class Rigidbody : Component {
    public Vector3 velocity;
}

// A square trigger, size wide.
public class Collider : Component {
    public string tag;
    public float size;
}

public class WaitForSeconds(float seconds) {
    public float end = Time.time + seconds;
}

public static class Time {
    public static float time;
}

public static class Input {
    public static KeyCode? pressed;
    public static int touchCount;
    public static bool GetKeyDown(KeyCode key) { return pressed == key; }
}

public static class Mathf {
    public static float PingPong(float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
}

public static class Random {
    public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); }
}

public static class PlayerPrefs {
    public static string folder = "prefs";
    public static bool HasKey(string key) { return File.Exists(Path.Combine(folder, key)); }
    public static int GetInt(string key, int value = 0) { return HasKey(key) ? int.Parse(File.ReadAllText(Path.Combine(folder, key))) : value; }
    public static void SetInt(string key, int value) {
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, key), value.ToString());
    }
}

public static class Engine {
    public static Dictionary<string, Func<GameObject[]>> scenes = new();
    public static List<GameObject> objects = new();
    public static List<IEnumerator> coroutines = new();
    public static string next;

    public static void Load(string name) {
        next = null;
        objects.Clear();
        coroutines.Clear();
        Add(scenes[name]());
    }

    public static void Add(params GameObject[] added) {
        objects.AddRange(added);
        foreach (GameObject o in added) { Send(o, "Awake"); }
        foreach (GameObject o in added) { Send(o, "Start"); }
    }

    static void Send(GameObject o, string message, params object[] args) {
        foreach (Component c in o.components) { c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(c, args); }
    }

    public static void Step() {
        // Each frame advances time by a fixed 0.02 seconds, where Unity uses the real time the
        // frame took.
        Time.time += 0.02f;
        List<GameObject> live = objects.Where(o => o.active).ToList();
        foreach (GameObject o in live) {
            Vector3 v = o.GetComponent<Rigidbody>()?.velocity ?? default;
            o.transform.position = o.transform.position + new Vector3(v.x * 0.02f, v.y * 0.02f, v.z * 0.02f);
        }
        foreach (GameObject a in live) {
            foreach (GameObject b in live) {
                Collider p = a.GetComponent<Collider>(), q = b.GetComponent<Collider>();
                Vector3 u = a.transform.position, w = b.transform.position;
                // Any two colliders that overlap as squares on x and y get OnTriggerStay here,
                // even with no Rigidbody on either, which Unity requires.
                if (a != b && p != null && q != null && Math.Max(Math.Abs(u.x - w.x), Math.Abs(u.y - w.y)) * 2 < p.size + q.size) {
                    Send(a, "OnTriggerStay", q);
                }
            }
        }
        foreach (GameObject o in live) { Send(o, "Update"); }
        coroutines.RemoveAll(c => ((WaitForSeconds)c.Current).end <= Time.time && !c.MoveNext());
        objects.RemoveAll(o => o.destroyAt <= Time.time);
        Input.pressed = null;
        if (next != null) {
            Load(next);
        }
    }
}
