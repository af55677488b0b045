// A plain stand-in for the Unity engine: what src/ calls, and a player loop to drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
public class SerializeField : Attribute { }
public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
public enum KeyCode { A, D, L, Space }
public class AudioClip { public string name; }
public class Collision { public GameObject gameObject; }

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    public static Vector3 up => new(0, 1, 0);
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a) => a * -1;
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public override string ToString() => $"({x}, {y}, {z})";
}

public static class Mathf { public const float PI = (float)Math.PI, Epsilon = float.Epsilon; public static float Sin(float f) => (float)Math.Sin(f); }
public static class Input { public static HashSet<KeyCode> held = new(), was;
    public static bool GetKey(KeyCode key) => held.Contains(key); public static bool GetKeyDown(KeyCode key) => GetKey(key) && !was.Contains(key); }
public static class Time { public static float deltaTime; public static decimal now; public static float time => (float)now; }
/// <summary>
/// Angles add up unwrapped, so one d frame shows z=-10, where Unity's eulerAngles would report 350.
/// </summary>
public class Transform { public Vector3 position, eulerAngles; public void Rotate(Vector3 angles) => eulerAngles += angles; }
public class Rigidbody { public bool freezeRotation; public Vector3 force; public void AddRelativeForce(Vector3 f) => force += f; }
public class AudioSource { public AudioClip playing; public bool isPlaying => playing != null;
    public void PlayOneShot(AudioClip clip) => playing = clip; public void Stop() => playing = null; }
public class ParticleSystem { public bool isPlaying; public void Play() => isPlaying = true; public void Stop() => isPlaying = false; }

public class GameObject {
    public string tag;
    public Transform transform = new();
    internal List<object> components = new();
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : new() {
        var component = new T();
        components.Add(component);
        if (component is MonoBehaviour script) { script.gameObject = this; Player.scripts.Add(script); }
        return component;
    }
}

public class MonoBehaviour {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public bool enabled = true;
    bool started;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public void Invoke(string methodName, float time) => Player.invokes.Add((this, methodName, Time.now + (decimal)time));

    internal void Send(string message, params object[] args) {
        if (!started) { started = true; Send("Start"); }
        // Only non-public methods are found, so a public Update or Start is never called here,
        // unlike Unity, which calls these messages whatever their access.
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

// The player loop; the host hands in its level builder.
public static class Player {
    public static Action<int> Build;
    internal static List<MonoBehaviour> scripts = new();
    internal static List<(MonoBehaviour script, string method, decimal due)> invokes = new();

    public static void Frame(GameObject touched, List<string> tags) {
        Time.now += (decimal)Time.deltaTime;
        foreach (var tag in tags)
            foreach (var script in touched.components.OfType<MonoBehaviour>())
                script.Send("OnCollisionEnter", new Collision { gameObject = new() { tag = tag } });
        foreach (var script in scripts.ToList())
            if (script.enabled && scripts.Contains(script)) script.Send("Update");
        foreach (var call in invokes.Where(i => i.due <= Time.now).ToList())
            if (invokes.Remove(call)) call.script.Send(call.method);
    }
}
}

namespace UnityEngine.SceneManagement {
public struct Scene { public int buildIndex; }

public static class SceneManager {
    public static int sceneCountInBuildSettings;
    static int active;
    public static Scene GetActiveScene() => new() { buildIndex = active };
    /// <summary>
    /// The scene is rebuilt at once, inside the calling frame, while Unity finishes a LoadScene
    /// only in a later frame.
    /// </summary>
    public static void LoadScene(int sceneBuildIndex) {
        active = sceneBuildIndex;
        Player.scripts.Clear();
        Player.invokes.Clear();
        Player.Build(sceneBuildIndex);
    }
}
}
