// Stand-in for the Unity engine, not the engine itself: input, the screen and the immediate-mode
// GUI. The host sets the input; what OnGUI drew in the last frame is kept in Engine.drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        P
    }

    public enum Space
    {
        Self
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class Input
    {
        // Set by the host: the mouse in pixels from the bottom left, the buttons that went down
        // this frame, the keys held.
        public static Vector3 mousePosition;
        public static readonly bool[] buttonsDown = new bool[2];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        public static bool GetMouseButtonDown(int button)
        {
            return buttonsDown[button];
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }
    }

    public class GUIStyle
    {
        public string name;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public static class GUI
    {
        private static readonly Stack<Vector3> groups = new Stack<Vector3>();

        // True when button 0 went down inside it this frame.
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Rect onScreen = Draw("button", position, style);
            Vector3 mouse = Input.mousePosition;
            return Input.buttonsDown[0] && onScreen.Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0));
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Draw("box", position, style);
        }

        public static void Box(Rect position, Texture2D image, GUIStyle style)
        {
            Draw("box", position, style);
        }

        public static void BeginGroup(Rect position)
        {
            Vector3 origin = Origin();
            groups.Push(new Vector3(origin.x + position.x, origin.y + position.y, 0));
        }

        public static void EndGroup()
        {
            groups.Pop();
        }

        private static Vector3 Origin()
        {
            return groups.Count > 0 ? groups.Peek() : new Vector3(0, 0, 0);
        }

        private static Rect Draw(string kind, Rect position, GUIStyle style)
        {
            Vector3 origin = Origin();
            Rect onScreen = new Rect(origin.x + position.x, origin.y + position.y, position.width, position.height);
            Engine.drawn.Add(kind + " " + style.name + " " + onScreen);
            return onScreen;
        }
    }
}
