// Stand-in for the Unity engine: the value types, time, scene loading, saved preferences and the
// renderer, collider and audio components that the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// Moves current at most maxDistanceDelta towards target, never past it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
            var distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
            if (distance <= maxDistanceDelta || distance == 0) return target;
            var part = maxDistanceDelta / distance;
            return new Vector3(current.x + dx * part, current.y + dy * part, current.z + dz * part);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// Ends the loaded scene and builds the one registered under that name.
        /// </summary>
        public static void LoadLevel(string name) => Engine.Load(name);
    }

    /// <summary>
    /// Kept in a file in the working folder, so that a restart keeps the player's progress.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.json";
        static Saved saved;

        class Saved
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static Saved Data => saved ??= File.Exists(path) ? JsonSerializer.Deserialize<Saved>(File.ReadAllText(path)) : new Saved();

        public static int GetInt(string key) => Data.Ints.TryGetValue(key, out var value) ? value : 0;

        public static string GetString(string key) => Data.Strings.TryGetValue(key, out var value) ? value : "";

        public static void SetInt(string key, int value) { Data.Ints[key] = value; Save(); }

        public static void SetString(string key, string value) { Data.Strings[key] = value; Save(); }

        public static void DeleteAll() { saved = new Saved(); Save(); }

        static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(saved));
    }

    public class SpriteRenderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    /// <summary>
    /// A 1 x 1 box round its object's position.
    /// </summary>
    public class Collider2D : Behaviour
    {
        internal bool Holds(Vector3 point) => Math.Abs(point.x - transform.position.x) <= 0.5f && Math.Abs(point.y - transform.position.y) <= 0.5f;

        internal bool Overlaps(Collider2D other) =>
            Math.Abs(other.transform.position.x - transform.position.x) < 1 && Math.Abs(other.transform.position.y - transform.position.y) < 1;
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }
}
