// Stand-in for the Unity engine: time, input, saved settings, resources, logging, camera and audio.
// Plain: no renderer, no audio output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
        internal static int frameCount;
    }

    public static class Input
    {
        internal static HashSet<int> down = new HashSet<int>(), pressed = new HashSet<int>();
        public static bool GetMouseButtonDown(int button) { return down.Contains(button); }
    }

    // Kept in a file in the working folder, so a value lasts to the next run.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read()
        {
            if (!File.Exists(FileName)) return new Dictionary<string, int>();
            return File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FileName, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() { File.Delete(FileName); }
    }

    // Reads text assets from Resources/ beside the program; engine asset files are not read.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
            return (T)(Object)new TextAsset { text = File.ReadAllText(file) };
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public enum PrimitiveType { Sphere }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return GameObject.Active<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
        }
    }

    public sealed class AudioClip : Object { }

    // Plays no sound; a source only reports that it plays, until it is stopped, disabled or destroyed.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        void OnDisable() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject("One shot audio", typeof(AudioSource)).GetComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }
    }
}
