// Stand-in for the Unity engine (UnityEngine): immediate-mode GUI that records what the repaint pass draws and answers the host's clicks.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		static GUIStyle noneStyle = new GUIStyle();

		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;

		public static GUIStyle none { get { return noneStyle; } }
	}

	public sealed class GUISkin : Object
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		struct Clip
		{
			public Vector2 offset;
			public Rect area;
		}

		static bool repaint;
		static bool eventUsed;
		static Stack<Clip> clips = new Stack<Clip>();
		static Clip current;

		public static int depth;
		public static bool enabled = true;

		internal static void Clear()
		{
			depth = 0;
			enabled = true;
			clips.Clear();
		}

		internal static void BeginPass(bool repaintPass)
		{
			repaint = repaintPass;
			eventUsed = false;
		}

		internal static void BeginBehaviour()
		{
			Clear();
			current = new Clip { offset = Vector2.zero, area = new Rect(0f, 0f, Screen.width, Screen.height) };
		}

		static Rect Abs(Rect r) { return new Rect(r.x + current.offset.x, r.y + current.offset.y, r.width, r.height); }

		static bool Visible(Rect a)
		{
			Rect c = current.area;
			return a.x < c.xMax && a.xMax > c.x && a.y < c.yMax && a.yMax > c.y;
		}

		static void Record(string kind, Rect r, string text, Texture tex)
		{
			Rect a = Abs(r);
			if (repaint && Visible(a))
				EngineLoop.Drawn.Add(new GuiItem { Kind = kind, Rect = a, Text = text, Texture = (object)tex == null ? null : tex.name });
		}

		static bool Clicked(Rect r)
		{
			if (repaint || eventUsed || !enabled || !Input.WentUp)
				return false;
			Rect a = Abs(r);
			if (!a.Contains(Input.GuiMouse) || !a.Contains(Input.GuiPressStart) || !current.area.Contains(Input.GuiMouse))
				return false;
			eventUsed = true;
			return true;
		}

		static bool Held(Rect r)
		{
			return enabled && Input.Held && Abs(r).Contains(Input.GuiMouse) && current.area.Contains(Input.GuiMouse);
		}

		static Texture StyleTexture(string text, GUIStyle style)
		{
			return string.IsNullOrEmpty(text) && style != null ? style.normal.background : null;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("texture", position, null, image);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("label", position, text, null);
		}

		public static bool Button(Rect position, string text)
		{
			Record("button", position, text, null);
			return Clicked(position);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Record("button", position, text, StyleTexture(text, style));
			return Clicked(position);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Record("button", position, null, image);
			return Clicked(position);
		}

		public static bool RepeatButton(Rect position, Texture image, GUIStyle style)
		{
			Record("button", position, null, image);
			return Held(position);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			Record("toggle", position, text, StyleTexture(text, style));
			return Clicked(position) ? !value : value;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Record("window", clientRect, text, null);
			Rect a = Abs(clientRect);
			Push(a.x, a.y, a);
			func(id);
			current = clips.Pop();
			return clientRect;
		}

		public static void BeginGroup(Rect position)
		{
			Rect a = Abs(position);
			Push(a.x, a.y, a);
		}

		public static void EndGroup()
		{
			current = clips.Pop();
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
		{
			Rect a = Abs(position);
			Push(a.x - scrollPosition.x - viewRect.x, a.y - scrollPosition.y - viewRect.y, a);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			current = clips.Pop();
		}

		static void Push(float x, float y, Rect area)
		{
			clips.Push(current);
			Rect c = current.area;
			float x0 = Mathf.Max(c.x, area.x), y0 = Mathf.Max(c.y, area.y);
			float x1 = Mathf.Min(c.xMax, area.xMax), y1 = Mathf.Min(c.yMax, area.yMax);
			current = new Clip { offset = new Vector2(x, y), area = new Rect(x0, y0, Mathf.Max(0f, x1 - x0), Mathf.Max(0f, y1 - y0)) };
		}
	}
}
