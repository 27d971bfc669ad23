// Stand-in for the game engine's input, application, saved settings and camera. The start sets
// the input for the next frame; no browser or store is here, so an opened address is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<string> keys = new HashSet<string>();
        static bool mouseDown;
        public static Vector3 mousePosition;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 can report a press in this stub; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key.ToString().ToLowerInvariant());
        public static bool GetKey(string name) => keys.Contains(name);

        public static void Tap(Vector2 position)
        {
            touches.Add(new Touch { position = position, phase = TouchPhase.Began });
        }

        public static void Click(Vector3 position)
        {
            mousePosition = position;
            mouseDown = true;
        }

        public static void Press(string key)
        {
            keys.Add(key);
        }

        internal static void Clear()
        {
            touches.Clear();
            keys.Clear();
            mouseDown = false;
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;

        public static void LoadLevel(string name)
        {
            Engine.pending = Engine.Index(name);
        }

        public static void LoadLevel(int index)
        {
            Engine.pending = index;
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open: " + url);
        }
    }

    // Kept in one small text file, key=value a line, beside the program or where PLAYERPREFS points.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    // An orthographic view centred on the camera, on a 1280 x 720 screen.
    public class Camera : Behaviour
    {
        /// <summary>
        /// A new camera starts at size 10 here, while a new Unity camera starts at 5.
        /// </summary>
        public float orthographicSize = 10;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x / 640 - 1) * orthographicSize * 16 / 9, centre.y + (position.y / 360 - 1) * orthographicSize, centre.z + position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray always points along +z whatever the camera's rotation, while Unity casts
            // along the camera's forward direction.
            return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
        }
    }
}
