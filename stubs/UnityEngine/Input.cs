// Stand-in for the Unity engine (UnityEngine): input that the start sets, read by the scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Space = 32,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Mouse0 = 323
    }

    public static class Input
    {
        static readonly bool[] buttons = new bool[3];
        static readonly bool[] buttonsBefore = new bool[3];
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly List<Touch> touchList = new List<Touch>();
        static bool touchedDown;

        public static Vector3 mousePosition { get; set; }

        public static int touchCount
        {
            get { return touchList.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return touchList[index];
        }

        public static bool GetMouseButton(int button)
        {
            return buttons[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttons[button] && !buttonsBefore[button];
        }

        /// <summary>"Fire1" is mouse button 0.</summary>
        public static bool GetButton(string buttonName)
        {
            // Any other name gives false here, whereas Unity throws for a button that is not set
            // up in its input settings.
            return buttonName == "Fire1" && GetMouseButton(0);
        }

        public static bool GetButtonDown(string buttonName)
        {
            return buttonName == "Fire1" && GetMouseButtonDown(0);
        }

        public static float GetAxis(string axisName)
        {
            // An axis that was never set gives 0 here, whereas Unity throws for an axis that is
            // not set up in its input settings.
            return axes.TryGetValue(axisName, out var value) ? value : 0;
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>For the start: holds or releases a mouse button.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            buttons[button] = down;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) keys.Add(key);
            else keys.Remove(key);
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>For the start: a finger touching at a screen point, for the next frame only.</summary>
        public static void AddTouch(Vector2 position, TouchPhase phase)
        {
            touchList.Add(new Touch { fingerId = touchList.Count, position = position, phase = phase });
            if (phase == TouchPhase.Began) touchedDown = true;
        }

        /// <summary>On the frame a button or a touch goes down, OnMouseDown goes to the object under it.</summary>
        internal static void SendMouseDown()
        {
            if (!GetMouseButtonDown(0) && !touchedDown) return;
            var point = GetMouseButtonDown(0) || touchList.Count == 0 ? mousePosition : (Vector3)touchList[0].position;
            var cam = Camera.main;
            if (!cam) return;
            if (Physics.Raycast(cam.ScreenPointToRay(point), out RaycastHit hit, float.PositiveInfinity))
            {
                Engine.Broadcast(hit.collider.gameObject, "OnMouseDown", null, true);
            }
        }

        internal static void EndFrame()
        {
            for (int i = 0; i < buttons.Length; i++) buttonsBefore[i] = buttons[i];
            touchList.Clear();
            touchedDown = false;
        }

        internal static void Clear()
        {
            for (int i = 0; i < buttons.Length; i++) buttons[i] = buttonsBefore[i] = false;
            keys.Clear();
            axes.Clear();
            touchList.Clear();
            touchedDown = false;
            mousePosition = Vector3.zero;
        }
    }
}
