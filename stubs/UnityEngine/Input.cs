// Stand-in for the Unity engine (UnityEngine): Input (mouse, one touch, keys) fed by the host, Touch and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		internal int finger;
		internal Vector2 pos;
		internal Vector2 delta;
		internal TouchPhase ph;

		public int fingerId { get { return finger; } }
		public Vector2 position { get { return pos; } }
		public Vector2 deltaPosition { get { return delta; } }
		public float deltaTime { get { return EngineLoop.FixedStep; } }
		public int tapCount { get { return 1; } }
		public TouchPhase phase { get { return ph; } }
	}

	public static class Input
	{
		struct Event
		{
			public int kind;
			public Vector2 gui;
		}

		static List<Event> queue = new List<Event>();
		internal static List<KeyCode> pendingKeys = new List<KeyCode>();
		static List<KeyCode> keysDown = new List<KeyCode>();
		static bool held, down, up;
		static Vector2 guiPos, guiDownPos, lastTouchPos;
		static readonly Touch[] noTouches = new Touch[0];
		static Touch[] touchList = noTouches;
		static bool multiTouch = true;

		internal static Vector2 GuiMouse { get { return guiPos; } }
		internal static Vector2 GuiPressStart { get { return guiDownPos; } }
		internal static bool Held { get { return held; } }
		internal static bool WentUp { get { return up; } }

		internal static void Queue(int kind, float x, float y)
		{
			queue.Add(new Event { kind = kind, gui = new Vector2(x, y) });
		}

		internal static void Clear()
		{
			queue.Clear();
			pendingKeys.Clear();
			keysDown.Clear();
			held = down = up = false;
			touchList = noTouches;
		}

		// Takes the host's queued events for this frame: a press, or moves, or a release each get a frame of their own.
		internal static void BeginFrame()
		{
			down = up = false;
			keysDown = new List<KeyCode>(pendingKeys);
			pendingKeys.Clear();
			bool moved = false;
			while (queue.Count > 0)
			{
				Event e = queue[0];
				if (e.kind == 0 && moved)
					break;
				if (e.kind == 2 && (down || moved))
					break;
				queue.RemoveAt(0);
				guiPos = e.gui;
				if (e.kind == 0)
				{
					down = held = true;
					guiDownPos = e.gui;
					break;
				}
				if (e.kind == 1)
					moved = true;
				else
				{
					up = true;
					held = false;
					break;
				}
			}
			Vector2 p = new Vector2(guiPos.x, Screen.height - guiPos.y);
			if (down)
				touchList = new Touch[] { new Touch { pos = p, ph = TouchPhase.Began } };
			else if (up)
				touchList = new Touch[] { new Touch { pos = p, delta = p - lastTouchPos, ph = TouchPhase.Ended } };
			else if (held)
				touchList = new Touch[] { new Touch { pos = p, delta = p - lastTouchPos, ph = moved ? TouchPhase.Moved : TouchPhase.Stationary } };
			else
				touchList = noTouches;
			lastTouchPos = p;
		}

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static Vector3 mousePosition { get { return new Vector3(guiPos.x, Screen.height - guiPos.y, 0f); } }

		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static Touch[] touches { get { return (Touch[])touchList.Clone(); } }

		public static bool multiTouchEnabled
		{
			get { return multiTouch; }
			set { multiTouch = value; }
		}

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
