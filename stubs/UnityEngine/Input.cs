// Stand-in for the Unity engine: input, screen, device and application (Input, Touch, Screen, iPhoneKeyboard, Application, SystemInfo).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public Touch(Vector2 position, TouchPhase phase)
        {
            this.position = position; this.phase = phase; deltaPosition = Vector2.zero;
        }
    }

    public static class Input
    {
        /// The touches of the current frame; set by the host (Input coordinates: origin bottom-left).
        public static List<Touch> touches = new List<Touch>();
        static Vector3 lastMouse;
        internal static void Reset() { touches = new List<Touch>(); lastMouse = Vector3.zero; }

        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];

        /// The first touch's position while there is one (as on a device), else where it last was.
        public static Vector3 mousePosition
        {
            get
            {
                if (touches.Count > 0) lastMouse = touches[0].position;
                return lastMouse;
            }
        }
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width = 320;
        public static int height = 480;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public enum iPhoneKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    /// The on-screen keyboard: the host sets text and then done = true on lastOpened.
    public class iPhoneKeyboard
    {
        public static iPhoneKeyboard lastOpened;
        public static bool autorotateToPortrait = true;
        public static bool autorotateToPortraitUpsideDown = true;
        public static bool autorotateToLandscapeLeft = true;
        public static bool autorotateToLandscapeRight = true;

        public string text;
        public bool done;

        public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType)
        {
            return lastOpened = new iPhoneKeyboard { text = text ?? "" };
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static event Action<string> urlOpened;

        public static NetworkReachability internetReachability =>
            string.IsNullOrEmpty(Environment.GetEnvironmentVariable("GAME_SERVER_URL"))
                ? NetworkReachability.NotReachable
                : NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) => urlOpened?.Invoke(url);
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier =>
            Environment.GetEnvironmentVariable("GAME_DEVICE_ID") is { Length: > 0 } id ? id : "0123456789abcdef0123456789abcdef01234567";
    }
}
