// Stand-in for Unity's Input: the touches and mouse state of one frame, set by the example.
namespace UnityEngine
{
    public enum TouchPhase { Began, Ended }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseUp;

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

        internal static void Clear()
        {
            touches = new Touch[0];
            mouseDown = mouseUp = false;
        }
    }
}
