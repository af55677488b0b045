// The start: builds each level as its scene would and plays it, a 0.1 s frame per input line.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the game scripts without an engine: Main hands Build to Player, so every
/// SceneManager.LoadScene rebuilds the rocket and obstacle for that build index. Main then turns
/// each input line into held keys and collision tags for one Player.Frame and prints the resulting
/// state. The rocket and obstacle statics are replaced on each load, so the printed line reads the
/// current level's objects.
/// </summary>
public static class Play {
    static GameObject rocket, obstacle;

    /// <summary>
    /// Finds each name as a non-public instance field of the script's runtime type; an unknown name
    /// leaves GetField null, so SetValue throws.
    /// </summary>
    static void Set(object script, params (string field, object value)[] fields) {
        foreach (var (field, value) in fields)
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    static void Build(int buildIndex) {
        rocket = new GameObject();
        rocket.AddComponent<Rigidbody>();
        rocket.AddComponent<AudioSource>();
        Set(rocket.AddComponent<movement>(), ("thrust", 1000f), ("rotateSpeed", 100f), ("mainEngine", new ParticleSystem()), ("clip", new AudioClip { name = "engine" }));
        Set(rocket.AddComponent<Collison>(), ("success", new AudioClip { name = "success" }), ("fail", new AudioClip { name = "fail" }),
            ("successParticle", new ParticleSystem()), ("failparticle", new ParticleSystem()));
        obstacle = new GameObject { tag = "obstacle" };
        // The period grows with the level: 0 s in scene 0, 2 s in scene 1 and 4 s in scene 2.
        Set(obstacle.AddComponent<oscillation>(), ("movementvector", new Vector3(10, 0, 0)), ("period", 2f * buildIndex));
    }

    public static void Main() {
        Player.Build = Build;
        SceneManager.sceneCountInBuildSettings = 3;
        Time.now = 0;
        Time.deltaTime = 0.1f;
        Input.held = new();
        SceneManager.LoadScene(0);
        for (string line; (line = Console.ReadLine()) != null;) {
            (Input.was, Input.held) = (Input.held, new());
            var tags = new List<string>();
            foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (Enum.TryParse(word, true, out KeyCode key)) Input.held.Add(key); else tags.Add(word);
            Player.Frame(rocket, tags);
            Console.WriteLine($"t={Time.time} scene={SceneManager.GetActiveScene().buildIndex} force={rocket.GetComponent<Rigidbody>().force} " +
                $"z={rocket.transform.eulerAngles.z} sound={rocket.GetComponent<AudioSource>().playing?.name ?? "none"} obstacle={obstacle.transform.position}");
        }
    }
}
