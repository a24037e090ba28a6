// Stand-in for the Unity engine: the immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle).
// Nothing is drawn: the text each call would draw is recorded in GUI.Drawn for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
	}

	public enum FontStyle
	{
		Normal,
		Bold,
	}

	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public class GUIStyle
	{
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// The text drawn in the last OnGUI pass, in order (empty text draws nothing).
		public static List<string> Drawn = new List<string>();

		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		public static GUISkin skin { get; set; }

		internal static void Draw(string text)
		{
			if (!string.IsNullOrEmpty(text))
				Drawn.Add(text);
		}

		// The window stays where it is: no dragging here.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw(text);
			func(id);
			return clientRect;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			return Window(id, clientRect, func, text);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image)
		{
			func(id);
			return clientRect;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image, GUIStyle style)
		{
			return Window(id, clientRect, func, image);
		}

		public static void DragWindow()
		{
		}

		public static void BeginGroup(Rect position)
		{
		}

		public static void EndGroup()
		{
		}

		public static void Box(Rect position, string text)
		{
			Draw(text);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw(text);
		}

		public static string TextField(Rect position, string text)
		{
			Draw(text);
			return text;
		}
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void Label(string text)
		{
			GUI.Draw(text);
		}
	}
}
