// Stand-in of the Unity engine: the immediate-mode GUI that the game's OnGUI methods draw with.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public int fontSize;
        public Vector2 contentOffset;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin
    {
        public GUIStyle button = new GUIStyle();
    }

    /// <summary>A control drawn in the last frame, in screen pixels from the top-left.</summary>
    public class GUIControl
    {
        public Rect rect;
        public string label;
        public Texture background;
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static List<GUIControl> Drawn = new List<GUIControl>();
        static Vector2 offset;
        static Stack<Vector2> offsets = new Stack<Vector2>();

        internal static void BeginFrame() {
            Drawn.Clear();
            offset = Vector2.zero;
            offsets.Clear();
        }

        /// <summary>Draws the control; true while a touch that the phase allows lies inside it.</summary>
        static bool Draw(Rect rect, string label, bool onlyBegan) {
            // Unity's GUI.Button reports a click when the press is released. This stub reports it
            // in the frame the touch begins.
            rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
            Drawn.Add(new GUIControl { rect = rect, label = label, background = skin == null ? null : skin.button.normal.background });
            return Input.touches.Any(t => (t.phase == TouchPhase.Began || !onlyBegan) && t.phase < TouchPhase.Ended
                && rect.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }

        public static bool Button(Rect position, string text) {
            return Draw(position, text, true);
        }

        public static bool Button(Rect position, Texture image) {
            return Draw(position, image.name, true);
        }

        public static bool RepeatButton(Rect position, string text) {
            return Draw(position, text, false);
        }

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) {
            var width = position.width / xCount;
            var height = position.height / ((texts.Length + xCount - 1) / xCount);
            for (var i = 0; i < texts.Length; i++) {
                if (Draw(new Rect(position.x + i % xCount * width, position.y + i / xCount * height, width, height), texts[i], true)) {
                    selected = i;
                }
            }
            return selected;
        }

        public static void BeginGroup(Rect position) {
            offsets.Push(offset);
            offset = new Vector2(offset.x + position.x, offset.y + position.y);
        }

        public static void EndGroup() {
            offset = offsets.Pop();
        }

        /// <summary>
        /// The scroll position comes back unchanged and viewRect is ignored. Unity updates the
        /// position when the view is dragged.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) {
            offsets.Push(offset);
            offset = new Vector2(offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView() {
            offset = offsets.Pop();
        }
    }
}
