// Stand-in for the Unity engine: time, input, logging, saved ints, audio, the application,
// scene loading and plain physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float frameLength;
        internal static bool inFixedStep;

        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }

        // The frame's length in scaled time; inside the physics step, the fixed step.
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameLength * timeScale;
    }

    public static class Input
    {
        static readonly HashSet<int> pressed = new HashSet<int>(), released = new HashSet<int>();

        // Set by the host, as the pointer would.
        public static Vector3 mousePosition { get; set; }

        // The host presses or releases a mouse button for the next frame.
        public static void SetMouseButton(int button, bool down) => (down ? pressed : released).Add(button);

        public static bool GetMouseButtonDown(int button) => pressed.Contains(button);

        public static bool GetMouseButtonUp(int button) => released.Contains(button);

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void DeleteAll() => ints.Clear();
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        // What the game asked of the device, for the host to read.
        public static bool quitRequested { get; private set; }
        public static string openedURL { get; private set; }

        public static string identifier { get; set; }
        public static int loadedLevel { get; internal set; }

        public static void Quit() => quitRequested = true;

        public static void OpenURL(string url) => openedURL = url;

        public static AsyncOperation LoadLevelAsync(int index) => Engine.LoadAsync(index, SceneManagement.LoadSceneMode.Single);

        public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(name, SceneManagement.LoadSceneMode.Single);
    }

    // Done once the load has run, at the end of the frame it was asked in.
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress => isDone ? 1 : 0;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
    }

    // Moved by its velocity in each physics step, less the axes its constraints freeze.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public RigidbodyConstraints constraints;

        internal void Step(float step)
        {
            if (isKinematic)
                return;
            Vector3 move = velocity * step;
            if (constraints.HasFlag(RigidbodyConstraints.FreezePositionX)) move.x = 0;
            if (constraints.HasFlag(RigidbodyConstraints.FreezePositionY)) move.y = 0;
            if (constraints.HasFlag(RigidbodyConstraints.FreezePositionZ)) move.z = 0;
            transform.position = transform.position + move;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other) => gameObject = other;
    }

    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string name) => Engine.LoadAsync(name, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode) => Engine.LoadAsync(index, mode);
    }
}
