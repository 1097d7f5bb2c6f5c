// Stand-in of the engine's immediate-mode GUI (GUI, GUIStyle, GUIStyleState, GUIContent, GUIUtility,
// GUISkin). OnGUI runs once per pass: a layout and a repaint pass each frame, and a layout and a
// mouse-down, mouse-drag or mouse-up pass for a touch. Nothing is drawn: a repaint pass keeps every texture, label, box and
// button in IMGUI.DrawList, with its rect in screen pixels after GUI.matrix and the groups. A button
// returns true in the mouse-up pass when the touch went down and up inside its visible rect.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	internal enum GuiPass { Layout, Repaint, MouseDown, MouseDrag, MouseUp }

	// One thing a repaint pass drew. Kind is "texture", "label", "box" or "button"; Rect is in screen
	// pixels (origin top-left); Text is the label text or the texture's name, "" for none.
	public class DrawItem
	{
		public string Kind;
		public Rect Rect;
		public string Text;

		// e.g. "button  420,345 152x68  BTN_YES_NORMAL"
		public override string ToString()
		{
			string line = Kind.PadRight(8) + Whole(Rect.x) + "," + Whole(Rect.y) + " " + Whole(Rect.width) + "x" + Whole(Rect.height)
				+ "  " + (Text ?? "").Replace("\r", "").Replace("\n", "\\n");
			return line.TrimEnd();
		}

		static string Whole(float v)
		{
			return ((int)Math.Round(v)).ToString(CultureInfo.InvariantCulture);
		}
	}

	// The state of the current GUI pass; the engine's frame loop drives it.
	internal static class IMGUI
	{
		// A group or scroll view: where its content starts and what of it is visible, in GUI space.
		struct Group
		{
			public Vector2 offset;
			public Rect clip;
		}

		static readonly Rect everything = new Rect(-1e6f, -1e6f, 2e6f, 2e6f);
		static readonly Stack<Group> groups = new Stack<Group>();

		internal static GuiPass pass = GuiPass.Repaint;
		static Vector2 mouse;
		static Vector2 drag;
		static Vector2 mouseDown;
		static bool clickUsed;

		// Set by the engine while a finger or the mouse is down (RepeatButton).
		internal static bool MouseHeld;

		// What the last repaint pass drew.
		internal static List<DrawItem> DrawList = new List<DrawItem>();

		// mouse is in GUI pixels, origin top-left; drag is the move of a drag pass.
		internal static void BeginPass(GuiPass newPass, Vector2 mousePosition, Vector2 dragDelta)
		{
			pass = newPass;
			mouse = mousePosition;
			drag = dragDelta;
			if (pass == GuiPass.MouseDown)
				mouseDown = mousePosition;
			clickUsed = false;
			groups.Clear();
			GUI.matrix = Matrix4x4.identity;
			GUI.enabled = true;
			if (pass == GuiPass.Repaint)
				DrawList = new List<DrawItem>();
		}

		internal static Vector2 Drag
		{
			get { return drag; }
		}

		static Group Current
		{
			get
			{
				if (groups.Count > 0)
					return groups.Peek();
				Group top = new Group();
				top.clip = everything;
				return top;
			}
		}

		// Starts a group whose content begins at origin (in the parent's coordinates) and is clipped to area.
		internal static void Push(Rect area, Vector2 origin)
		{
			Group parent = Current;
			Group group = new Group();
			group.offset = new Vector2(parent.offset.x + origin.x, parent.offset.y + origin.y);
			group.clip = Clip(new Rect(parent.offset.x + area.x, parent.offset.y + area.y, area.width, area.height), parent.clip);
			groups.Push(group);
		}

		internal static void Pop()
		{
			if (groups.Count > 0)
				groups.Pop();
		}

		// A point of the current group in GUI space (before GUI.matrix).
		internal static Vector2 Unclip(Vector2 p)
		{
			Group group = Current;
			return new Vector2(p.x + group.offset.x, p.y + group.offset.y);
		}

		// The visible part of a rect in screen pixels; false when a group hides all of it.
		static bool ScreenRect(Rect rect, out Rect screen)
		{
			Group group = Current;
			Rect visible = Clip(new Rect(rect.x + group.offset.x, rect.y + group.offset.y, rect.width, rect.height), group.clip);
			screen = new Rect();
			if (visible.width < 0f || visible.height < 0f)
				return false;
			Matrix4x4 m = GUI.matrix;
			Vector3 a = m.MultiplyPoint3x4(new Vector3(visible.x, visible.y, 0f));
			Vector3 b = m.MultiplyPoint3x4(new Vector3(visible.x + visible.width, visible.y, 0f));
			Vector3 c = m.MultiplyPoint3x4(new Vector3(visible.x, visible.y + visible.height, 0f));
			Vector3 d = m.MultiplyPoint3x4(new Vector3(visible.x + visible.width, visible.y + visible.height, 0f));
			float left = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x));
			float top = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y));
			float right = Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x));
			float bottom = Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y));
			screen = new Rect(left, top, right - left, bottom - top);
			return true;
		}

		// Intersection; a negative size means nothing is left.
		static Rect Clip(Rect r, Rect clip)
		{
			float left = Math.Max(r.x, clip.x);
			float top = Math.Max(r.y, clip.y);
			float right = Math.Min(r.x + r.width, clip.x + clip.width);
			float bottom = Math.Min(r.y + r.height, clip.y + clip.height);
			return new Rect(left, top, right - left, bottom - top);
		}

		// In a repaint pass, keeps what is drawn.
		internal static void Draw(string kind, Rect rect, string text)
		{
			Rect screen;
			if (pass == GuiPass.Repaint && ScreenRect(rect, out screen))
				DrawList.Add(new DrawItem { Kind = kind, Rect = screen, Text = text ?? "" });
		}

		// True when the mouse is on the visible part of the rect.
		internal static bool MouseIn(Rect rect)
		{
			Rect screen;
			return ScreenRect(rect, out screen) && screen.Contains(mouse);
		}

		// A click: the mouse-up pass, the touch went down and up on the rect, GUI.enabled, and no
		// earlier control of this pass took the click.
		internal static bool Clicked(Rect rect)
		{
			Rect screen;
			if (pass != GuiPass.MouseUp || clickUsed || !GUI.enabled || !ScreenRect(rect, out screen))
				return false;
			if (!screen.Contains(mouse) || !screen.Contains(mouseDown))
				return false;
			clickUsed = true;
			return true;
		}

		// Held: the mouse-down and drag passes, and repaint passes while the touch stays down.
		internal static bool Held(Rect rect)
		{
			bool down = pass == GuiPass.MouseDown || pass == GuiPass.MouseDrag || (pass == GuiPass.Repaint && MouseHeld);
			return down && GUI.enabled && MouseIn(rect);
		}

		// The text a control shows: its text, else its image's name, else the style's background's name.
		internal static string TextOf(GUIContent content, GUIStyle style)
		{
			if (content != null && !string.IsNullOrEmpty(content.text))
				return content.text;
			if (content != null && content.image != null)
				return content.image.name;
			if (style != null && style.normal.background != null)
				return style.normal.background.name;
			return "";
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// Maps GUI space to screen pixels.
		public static Matrix4x4 matrix = Matrix4x4.identity;

		// A disabled control is drawn but never fires.
		public static bool enabled = true;

		// The calling script's GUI depth: the engine sets it to 0 before each script's OnGUI and orders
		// the draw list by it (a lower depth is drawn over a higher one).
		public static int depth;

		public static void BeginGroup(Rect position)
		{
			IMGUI.Push(position, new Vector2(position.x, position.y));
		}

		public static void EndGroup()
		{
			IMGUI.Pop();
		}

		// A drag inside position scrolls the content with the finger. The position is kept inside the view.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			if (IMGUI.pass == GuiPass.MouseDrag && IMGUI.MouseIn(position))
				scrollPosition = new Vector2(scrollPosition.x - IMGUI.Drag.x, scrollPosition.y - IMGUI.Drag.y);
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0f, Math.Max(0f, viewRect.width - position.width));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0f, Math.Max(0f, viewRect.height - position.height));
			IMGUI.Push(position, new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			IMGUI.Pop();
		}

		// Draws the window's box, then its contents inside a group at its rect.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			IMGUI.Draw("box", clientRect, text);
			BeginGroup(clientRect);
			func(id);
			EndGroup();
			return clientRect;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, new GUIContent(text), style);
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			IMGUI.Draw("button", position, IMGUI.TextOf(content, style));
			return IMGUI.Clicked(position);
		}

		// True while the touch is held on it.
		public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style)
		{
			IMGUI.Draw("button", position, IMGUI.TextOf(content, style));
			return IMGUI.Held(position);
		}

		// Flips the value on a click.
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			IMGUI.Draw("button", position, IMGUI.TextOf(new GUIContent(text), style));
			return IMGUI.Clicked(position) ? !value : value;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			IMGUI.Draw("texture", position, image != null ? image.name : "");
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			IMGUI.Draw("label", position, text);
		}

		public static void Label(Rect position, Texture image)
		{
			IMGUI.Draw("label", position, image != null ? image.name : "");
		}
	}

	public class GUIStyle
	{
		static readonly GUIStyle empty = new GUIStyle();

		// A style that draws nothing of its own.
		public static GUIStyle none
		{
			get { return empty; }
		}

		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public Font font;
		public int fontSize;
		public bool wordWrap;
		public TextAnchor alignment;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = new Color(0f, 0f, 0f, 1f);
	}

	public class GUIContent
	{
		static readonly GUIContent empty = new GUIContent("");

		internal string text;
		internal Texture image;

		public static GUIContent none
		{
			get { return empty; }
		}

		public GUIContent(string text)
		{
			this.text = text;
		}

		public GUIContent(Texture image)
		{
			this.image = image;
		}
	}

	public static class GUIUtility
	{
		// Turns what is drawn next by angle degrees (clockwise on screen) around pivot.
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Vector2 p = IMGUI.Unclip(pivot);
			Vector3 at = new Vector3(p.x, p.y, 0f);
			Vector3 one = new Vector3(1f, 1f, 1f);
			GUI.matrix = Matrix4x4.TRS(at, Quaternion.Euler(0f, 0f, angle), one) * Matrix4x4.TRS(-at, Quaternion.identity, one) * GUI.matrix;
		}
	}

	public class GUISkin : Object
	{
	}
}
