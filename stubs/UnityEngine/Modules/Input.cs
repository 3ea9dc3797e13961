// Stand-in for the Unity engine (not Unity's code): Input with no device. The host may set the pointer
// (Input.SetMouse* are stand-in only), whose button 0 is also touch 0; otherwise there are no touches, keys or buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Touch, sensor and keyboard types carry plain settable values, and the static Input class
    /// keeps one shared pointer state: a position, three button flags and the frame numbers of each
    /// button's last press and release. The host's setters stamp those frames one past
    /// Time.frameCount, and the Down/Up queries and the single synthesized touch compare them with
    /// the current frame, so a press shows on the next frame. Reset clears that state, and keys,
    /// axes and sensors always answer as idle.
    /// </summary>
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }
    public enum DeviceOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, FaceUp = 5, FaceDown = 6 }
    public enum IMECompositionMode { Auto = 0, On = 1, Off = 2 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
        public TouchType type { get; set; }
        public float radius { get; set; }
    }

    public sealed class Gyroscope
    {
        internal Gyroscope() { }
        public bool enabled { get; set; }
        public Quaternion attitude { get { return Quaternion.identity; } }
        public Vector3 rotationRate { get { return Vector3.zero; } }
        public Vector3 rotationRateUnbiased { get { return Vector3.zero; } }
        public Vector3 gravity { get { return new Vector3(0f, -1f, 0f); } }
        public Vector3 userAcceleration { get { return Vector3.zero; } }
        public float updateInterval { get; set; } = 0.1f;
    }

    public struct AccelerationEvent
    {
        public Vector3 acceleration { get { return Vector3.zero; } }
        public float deltaTime { get { return 0f; } }
    }

    public sealed class Compass { public bool enabled { get; set; } public float trueHeading { get { return 0f; } } public float magneticHeading { get { return 0f; } } }

    public static class Input
    {
        static readonly Gyroscope s_Gyro = new Gyroscope();
        static Vector3 s_Mouse;
        static readonly bool[] s_Buttons = new bool[3];
        static readonly int[] s_DownFrame = { -1, -1, -1 }, s_UpFrame = { -1, -1, -1 };
        static int s_MovedFrame = -1;

        // Stand-in only: lets a host move the pointer and press a button (down/up take effect this frame).
        public static void SetMousePosition(Vector3 position)
        {
            if (s_Buttons[0] && position != s_Mouse) s_MovedFrame = Time.frameCount + 1;
            s_Mouse = position;
        }
        public static void SetMouseButton(int button, bool down)
        {
            if (button < 0 || button > 2 || s_Buttons[button] == down) return;
            s_Buttons[button] = down;
            if (down) s_DownFrame[button] = Time.frameCount + 1; else s_UpFrame[button] = Time.frameCount + 1;
        }

        internal static void Reset()
        {
            s_Mouse = Vector3.zero;
            s_MovedFrame = -1;
            for (int i = 0; i < 3; i++) { s_Buttons[i] = false; s_DownFrame[i] = s_UpFrame[i] = -1; }
        }

        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        /// <summary>
        /// Always false here, even while the host moves the pointer, whereas Unity reports whether
        /// a mouse is attached.
        /// </summary>
        public static bool mousePresent { get { return false; } }
        public static bool GetMouseButton(int button) { return button >= 0 && button < 3 && s_Buttons[button]; }
        public static bool GetMouseButtonDown(int button) { return button >= 0 && button < 3 && s_DownFrame[button] == Time.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button >= 0 && button < 3 && s_UpFrame[button] == Time.frameCount; }

        // The finger is button 0 at the pointer: Began the frame it goes down, Moved the frame after it moves, Ended the
        // frame it lifts (a tap's the frame after its Began, as a touch has one phase a frame).
        static int TouchEndFrame { get { return s_UpFrame[0] == s_DownFrame[0] ? s_UpFrame[0] + 1 : s_UpFrame[0]; } }
        public static int touchCount { get { return s_DownFrame[0] >= 0 && Time.frameCount >= s_DownFrame[0] && (s_Buttons[0] || Time.frameCount <= TouchEndFrame) ? 1 : 0; } }
        public static Touch[] touches { get { return touchCount > 0 ? new[] { GetTouch(0) } : new Touch[0]; } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= touchCount) throw new ArgumentException("Index out of bounds.");
            int frame = Time.frameCount;
            TouchPhase phase = frame == s_DownFrame[0] ? TouchPhase.Began : !s_Buttons[0] && frame == TouchEndFrame ? TouchPhase.Ended
                : frame == s_MovedFrame ? TouchPhase.Moved : TouchPhase.Stationary;
            // tapCount is fixed at 1 and deltaPosition, deltaTime and fingerId stay zero, where
            // Unity fills them from the real touch.
            return new Touch { position = s_Mouse, rawPosition = s_Mouse, phase = phase, tapCount = 1 };
        }
        public static bool touchSupported { get { return true; } }
        public static bool touchPressureSupported { get { return false; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool stylusTouchSupported { get { return false; } }

        public static bool anyKey { get { return s_Buttons[0] || s_Buttons[1] || s_Buttons[2]; } }
        public static bool anyKeyDown { get { return GetMouseButtonDown(0) || GetMouseButtonDown(1) || GetMouseButtonDown(2); } }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKey(string name) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetKeyDown(string name) { return false; }
        public static bool GetKeyUp(KeyCode key) { return false; }
        public static bool GetKeyUp(string name) { return false; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static float GetAxisRaw(string axisName) { return 0f; }
        public static string inputString { get { return ""; } }
        public static string compositionString { get { return ""; } }
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static Vector2 compositionCursorPos { get; set; }
        public static void ResetInputAxes() { }

        public static Gyroscope gyro { get { return s_Gyro; } }
        public static Compass compass { get; } = new Compass();
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int accelerationEventCount { get { return 0; } }
        public static AccelerationEvent GetAccelerationEvent(int index) { return new AccelerationEvent(); }
        /// <summary>
        /// Fixed at LandscapeLeft, whereas Unity reports the device's actual orientation.
        /// </summary>
        public static DeviceOrientation deviceOrientation { get { return DeviceOrientation.LandscapeLeft; } }
        public static bool compensateSensors { get; set; } = true;
        public static LocationService location { get; } = new LocationService();
    }

    public enum LocationServiceStatus { Stopped = 0, Initializing = 1, Running = 2, Failed = 3 }
    public sealed class LocationService
    {
        public bool isEnabledByUser { get { return false; } }
        public LocationServiceStatus status { get { return LocationServiceStatus.Stopped; } }
        public void Start() { }
        public void Stop() { }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, Alpha4 = 52, Alpha5 = 53, Alpha6 = 54, Alpha7 = 55, Alpha8 = 56, Alpha9 = 57,
        A = 97, B = 98, C = 99, D = 100, E = 101, F = 102, G = 103, H = 104, I = 105, J = 106, K = 107, L = 108, M = 109, N = 110,
        O = 111, P = 112, Q = 113, R = 114, S = 115, T = 116, U = 117, V = 118, W = 119, X = 120, Y = 121, Z = 122, Delete = 127,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Insert = 277, Home = 278, End = 279, PageUp = 280, PageDown = 281,
        F1 = 282, F2 = 283, F3 = 284, F4 = 285, F5 = 286, F6 = 287, F7 = 288, F8 = 289, F9 = 290, F10 = 291, F11 = 292, F12 = 293,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Menu = 319,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public enum TouchScreenKeyboardType { Default = 0, ASCIICapable = 1, NumbersAndPunctuation = 2, URL = 3, NumberPad = 4, PhonePad = 5, NamePhonePad = 6, EmailAddress = 7, Social = 8, Search = 9 }

    public sealed class TouchScreenKeyboard
    {
        public enum Status { Visible = 0, Done = 1, Canceled = 2, LostFocus = 3 }
        TouchScreenKeyboard(string text) { this.text = text; }
        public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure) { return new TouchScreenKeyboard(text); }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) { return new TouchScreenKeyboard(text); }
        public string text { get; set; }
        public bool active { get; set; }
        /// <summary>
        /// Reports a finished, never canceled keyboard at once with its text unchanged, where
        /// Unity's keyboard stays Visible until the user closes it.
        /// </summary>
        public bool done { get { return true; } }
        public bool wasCanceled { get { return false; } }
        public Status status { get { return Status.Done; } }
        public RangeInt selection { get; set; }
        public static bool hideInput { get; set; }
        public static bool isSupported { get { return false; } }
        public static bool visible { get { return false; } }
        public static Rect area { get { return new Rect(); } }
    }

    public struct RangeInt
    {
        public int start, length;
        public RangeInt(int start, int length) { this.start = start; this.length = length; }
        public int end { get { return start + length; } }
    }
}
