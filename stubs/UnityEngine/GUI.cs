// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUIStyle, ScaleMode): it draws nothing but
// records each call's kind, screen rect, text and texture for the host; a click on a button or field
// (GUI y from the top) is taken by the first control under it, and typed text (a '\b' deletes) goes to
// the focused field.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode
    {
        StretchToFill,
        ScaleAndCrop,
        ScaleToFit
    }

    [Serializable]
    public class GUIStyle
    {
        public string name = string.Empty;

        public static implicit operator GUIStyle(string name)
        {
            return new GUIStyle { name = name };
        }
    }

    public static class GUI
    {
        /// <summary>One recorded call: kind, rect on the screen, text (a password masked) and texture.</summary>
        public sealed class Drawn
        {
            public string kind;
            public Rect rect;
            public string text;
            public string texture;
        }

        private static readonly Stack<Vector2> groups = new Stack<Vector2>();
        private static Vector2 offset;
        private static bool clickUsed;
        private static string focused;
        private static bool focusTaken;

        /// <summary>
        /// The colour is stored but never applied to or recorded with any call here, whereas Unity
        /// tints every control drawn after it is set.
        /// </summary>
        public static Color color = Color.white;

        internal static void Reset()
        {
            focused = null;
        }

        internal static void BeginFrame()
        {
            Engine.Drawn.Clear();
            groups.Clear();
            offset = Vector2.zero;
            clickUsed = false;
            focusTaken = false;
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void BeginGroup(Rect position, string text, GUIStyle style)
        {
            Record("Group", position, text, null);
            BeginGroup(position);
        }

        public static void EndGroup()
        {
            offset = groups.Pop();
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Record("DrawTexture", position, null, image);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            Record("DrawTexture", position, null, image);
        }

        public static void Box(Rect position, string text, GUIStyle style)
        {
            Record("Box", position, text, null);
        }

        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            return Clicked(Record("Button", position, null, image));
        }

        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            Drawn field = Record("TextField", position, text, null);
            return field.text = Edit(field, text, maxLength);
        }

        public static string PasswordField(Rect position, string password, char maskChar, int maxLength, GUIStyle style)
        {
            Drawn field = Record("PasswordField", position, null, null);
            password = Edit(field, password, maxLength);
            field.text = new string(maskChar, password.Length);
            return password;
        }

        /// <summary>
        /// The name is ignored here, so nothing can be focused by name; in Unity it names the next
        /// control for focus lookups.
        /// </summary>
        public static void SetNextControlName(string name)
        {
        }

        private static Drawn Record(string kind, Rect position, string text, Texture image)
        {
            Drawn drawn = new Drawn
            {
                kind = kind,
                rect = new Rect(offset.x + position.x, offset.y + position.y, position.width, position.height),
                text = text,
                texture = image ? image.name : null
            };
            Engine.Drawn.Add(drawn);
            return drawn;
        }

        private static bool Clicked(Drawn control)
        {
            // The click counts on the frame the button goes down, and only the first control drawn
            // under it takes it; Unity's GUI.Button reports a click when the mouse is released
            // over it.
            if (clickUsed || !Input.GetMouseButtonDown(0)
                || !control.rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
                return false;
            clickUsed = true;
            return true;
        }

        private static string Edit(Drawn field, string text, int maxLength)
        {
            string key = field.kind + field.rect;
            if (Clicked(field))
            {
                focused = key;
                focusTaken = true;
            }
            else if (Input.GetMouseButtonDown(0) && !focusTaken && focused == key)
                focused = null;
            text = text ?? string.Empty;
            if (focused == key)
                foreach (char c in Input.inputString)
                {
                    if (c == '\b')
                        text = text.Substring(0, Math.Max(0, text.Length - 1));
                    else if (text.Length < maxLength)
                        text += c;
                }
            return text;
        }
    }
}
