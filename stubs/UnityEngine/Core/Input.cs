// Stand-in for the Unity engine: Input. A host or test sets the pointer and keys for one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        static readonly HashSet<int> held = new HashSet<int>(), down = new HashSet<int>(), up = new HashSet<int>();
        static readonly HashSet<int> nextDown = new HashSet<int>(), nextUp = new HashSet<int>();
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Setting this has no effect in this stub.
        /// </summary>
        public static bool multiTouchEnabled = true;
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        /// <summary>
        /// Always empty in this stub, and touchCount is always 0, unlike Unity, which reports the
        /// current touches. GetTouch therefore throws for any index.
        /// </summary>
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButton(int button) { return held.Contains((int)KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains((int)KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains((int)KeyCode.Mouse0 + button); }
        public static bool GetKey(KeyCode key) { return held.Contains((int)key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains((int)key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains((int)key); }

        // Stand-in only: a press or a release takes effect in the next frame, and lasts that one frame.
        public static void Press(KeyCode key) { nextDown.Add((int)key); }
        public static void Release(KeyCode key) { nextUp.Add((int)key); }
        public static void PressMouse(Vector3 position, int button = 0) { mousePosition = position; Press(KeyCode.Mouse0 + button); }
        public static void ReleaseMouse(Vector3 position, int button = 0) { mousePosition = position; Release(KeyCode.Mouse0 + button); }

        internal static void BeginFrame()
        {
            foreach (int k in nextDown) { down.Add(k); held.Add(k); }
            foreach (int k in nextUp) { up.Add(k); held.Remove(k); }
            nextDown.Clear(); nextUp.Clear();
        }
        internal static void EndFrame() { down.Clear(); up.Clear(); }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); nextDown.Clear(); nextUp.Clear(); mousePosition = Vector3.zero; }
    }
}
