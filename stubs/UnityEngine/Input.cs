// Stand-in for the Unity engine's Time, Input, Screen and Camera, fed by Host.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float fixedTime { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float timeScale { get; set; } = 1f;

        public static float fixedDeltaTime { get; set; } = 0.02f;

        internal static void Reset()
        {
            deltaTime = time = fixedTime = 0;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode
    {
        Space = 32,
        RightArrow = 275,
        Mouse0 = 323
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended
    }

    public struct Touch
    {
        public int fingerId { get; }

        public Vector2 position { get; set; }

        public Vector2 deltaPosition { get; set; }
    }

    /// <summary>
    /// Keys keep their state between frames; down and up are the edges seen at a frame's start.
    /// Mouse button 0 is KeyCode.Mouse0.
    /// </summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> FrameHeld = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> PreviousHeld = new HashSet<KeyCode>();
        internal static float PendingScroll;

        public static Vector3 mousePosition { get; internal set; }

        public static Vector2 mouseScrollDelta { get; private set; }

        internal static void BeginFrame()
        {
            FrameHeld.Clear();
            FrameHeld.UnionWith(Held);
            mouseScrollDelta = new Vector2(0, PendingScroll);
            PendingScroll = 0;
        }

        internal static void EndFrame()
        {
            PreviousHeld.Clear();
            PreviousHeld.UnionWith(FrameHeld);
        }

        internal static void Reset()
        {
            Held.Clear();
            FrameHeld.Clear();
            PreviousHeld.Clear();
            PendingScroll = 0;
            mouseScrollDelta = Vector2.zero;
            mousePosition = Vector3.zero;
        }

        public static bool GetKey(KeyCode key) { return FrameHeld.Contains(key); }

        public static bool GetKeyDown(KeyCode key) { return FrameHeld.Contains(key) && !PreviousHeld.Contains(key); }

        public static bool GetKeyUp(KeyCode key) { return !FrameHeld.Contains(key) && PreviousHeld.Contains(key); }

        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }

        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }

        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height are fixed at 1280 by 720 until SetResolution, while in Unity they
        /// report the real window size.
        /// </summary>
        public static int width { get; private set; } = 1280;

        public static int height { get; private set; } = 720;

        public static bool fullScreen { get; set; }

        /// <summary>
        /// The new size and mode apply at once here, while Unity switches resolution only after the
        /// current frame finishes.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void Reset()
        {
            SetResolution(1280, 720, false);
        }
    }

    /// <summary>
    /// An orthographic camera: the screen maps onto the view around the camera's position.
    /// </summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// This uses only the camera's position and always maps orthographically, so a rotated
        /// camera maps as if unrotated. Unity applies the camera's full transform and its
        /// projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var aspect = Screen.width / (float) Screen.height;
            var center = transform.position;
            return new Vector3(
                center.x + (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                center.y + (position.y / Screen.height * 2f - 1f) * orthographicSize,
                center.z + position.z);
        }

        internal override string Describe()
        {
            return enabled ? "camera size " + orthographicSize : null;
        }
    }
}
