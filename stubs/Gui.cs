// Stand-in for Unity's immediate-mode GUI (GUI, GUIStyle, GUISkin) and its assets (Texture,
// Texture2D, Font). Nothing is drawn: each call goes into the list of what the screen showed this
// frame, which the host can print, and the buttons answer the host's mouse.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public Font font;
	}

	public class GUISkin : Object { }

	/// <summary>One thing the GUI showed: its kind, its rect on the screen, its image and text.</summary>
	public struct Shown
	{
		public string kind, image, text;
		public Rect rect;
		public override string ToString() { return kind + " " + rect + " " + (image ?? "-") + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\""); }
	}

	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static List<Shown> frame = new List<Shown>();
		static bool clickUsed, holdUsed;

		public static GUISkin skin;

		/// <summary>What the GUI showed in the last frame.</summary>
		public static IReadOnlyList<Shown> Screen { get; private set; } = new List<Shown>();

		internal static void BeginFrame()
		{
			Screen = frame = new List<Shown>();
			groups.Clear();
			clickUsed = holdUsed = false;
		}

		static Rect Show(string kind, Rect r, Object image, string text)
		{
			foreach (Vector2 g in groups) { r.x += g.x; r.y += g.y; }
			frame.Add(new Shown { kind = kind, rect = r, image = image ? image.name : null, text = text });
			return r;
		}

		/// <summary>True in the frame of a click inside; the first button that takes it uses it up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Show("Button", position, style.normal.background, text);
			if (clickUsed || !Input.click.HasValue || !r.Contains(Input.click.Value)) return false;
			return clickUsed = true;
		}

		/// <summary>True while the mouse is held inside.</summary>
		public static bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			Rect r = Show("RepeatButton", position, style.normal.background, text);
			if (holdUsed || !Input.HeldMouse.HasValue || !r.Contains(Input.HeldMouse.Value)) return false;
			return holdUsed = true;
		}

		public static void DrawTexture(Rect position, Texture image) { Show("Texture", position, image, null); }
		public static void Label(Rect position, Texture image) { Show("Label", position, image, null); }
		public static void Box(Rect position, string text, GUIStyle style) { Show("Box", position, style.normal.background, text); }
		public static void BeginGroup(Rect position) { groups.Push(new Vector2(position.x, position.y)); }
		public static void EndGroup() { groups.Pop(); }
	}
}
