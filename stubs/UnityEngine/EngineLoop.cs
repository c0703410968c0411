// Stand-in for the Unity engine (UnityEngine): the player loop a host drives one frame at a time (not a Unity API).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GuiItem
	{
		public string Kind;
		public Rect Rect;
		public string Text;
		public string Texture;
	}

	public static class EngineLoop
	{
		public const float FixedStep = 0.02f;

		public static Action<string> SceneBuilder;
		public static string LoadedLevel = "";
		public static List<GuiItem> Drawn = new List<GuiItem>();
		public static Dictionary<string, Object> ResourceTable = new Dictionary<string, Object>();
		public static Func<string, Type, Object> ResourceFallback;
		public static string PrefsPath = "freehitcricket.prefs";
		public static string ServerUrl = Environment.GetEnvironmentVariable("FHC_SERVER");
		public static bool Quiet;
		public static List<string> Errors = new List<string>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static double time;
		internal static double unscaledTime;
		internal static double fixedTime;
		internal static int frameCount;
		internal static bool inFixedUpdate;
		internal static string pendingLevel;
		static GameObject mouseTarget;
		static Dictionary<Type, Dictionary<string, MethodInfo>> methodCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
			public bool cancelled;
		}

		public static void Seed(int seed) { Random.rng = new System.Random(seed); }

		public static void MouseDown(float x, float y) { Input.Queue(0, x, y); }
		public static void MouseMove(float x, float y) { Input.Queue(1, x, y); }
		public static void MouseUp(float x, float y) { Input.Queue(2, x, y); }
		public static void PressKey(KeyCode k) { Input.pendingKeys.Add(k); }

		public static GameObject NewAsset(string name)
		{
			GameObject go = new GameObject(name, false);
			go.asset = true;
			return go;
		}

		public static void Frame()
		{
			frameCount++;
			time += 0.02 * Time.timeScale;
			unscaledTime += 0.02;
			Input.BeginFrame();
			RunStarts();

			inFixedUpdate = true;
			while (fixedTime + 0.02 <= time + 1e-7)
			{
				fixedTime += 0.02;
				foreach (MonoBehaviour b in Running())
					b.Send("FixedUpdate");
				Physics.Step(FixedStep);
			}
			inFixedUpdate = false;

			RunStarts();
			SendMouseEvents();
			foreach (MonoBehaviour b in Running())
				b.Send("Update");
			RunCoroutines(false);
			RunInvokes();
			foreach (MonoBehaviour b in Running())
				b.Send("LateUpdate");
			foreach (GameObject go in objects)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Animation && ((Animation)c).enabledValue)
							((Animation)c).Advance(Time.deltaTime);

			List<MonoBehaviour> gui = Running().Where(b => b.Has("OnGUI")).ToList();
			GUI.BeginPass(false);
			foreach (MonoBehaviour b in gui.OrderBy(b => b.guiDepth))
				CallOnGUI(b);
			Drawn.Clear();
			GUI.BeginPass(true);
			foreach (MonoBehaviour b in Running().Where(b => b.Has("OnGUI")).OrderByDescending(b => b.guiDepth))
				CallOnGUI(b);

			RunCoroutines(true);
			RunDestroyQueue();
			if (pendingLevel != null)
				LoadPendingLevel();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			Physics.Clear();
			time = unscaledTime = fixedTime = 0;
			frameCount = 0;
			Time.timeScale = 1f;
			pendingLevel = null;
			LoadedLevel = "";
			Drawn.Clear();
			Errors.Clear();
			Input.Clear();
			GUI.Clear();
			PlayerPrefs.Load();
		}

		public static void Quit()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed)
					b.Send("OnApplicationQuit");
			PlayerPrefs.Save();
		}

		// OnMouseDown/Drag/Up go to the object whose collider lies under the pointer when the button went down.
		static void SendMouseEvents()
		{
			if (Input.GetMouseButtonDown(0))
			{
				mouseTarget = null;
				Camera cam = Camera.main;
				RaycastHit hit;
				if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit))
					mouseTarget = hit.collider.gameObject;
				SendMouse("OnMouseDown");
			}
			else if (Input.GetMouseButton(0))
				SendMouse("OnMouseDrag");
			else if (Input.GetMouseButtonUp(0))
			{
				SendMouse("OnMouseUp");
				mouseTarget = null;
			}
		}

		static void SendMouse(string message)
		{
			if (mouseTarget == null || !mouseTarget.activeInHierarchy)
				return;
			foreach (Component c in mouseTarget.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					((MonoBehaviour)c).Send(message);
		}

		static void CallOnGUI(MonoBehaviour b)
		{
			if (b.destroyed || !b.enabledValue || !b.go.activeInHierarchy)
				return;
			GUI.BeginBehaviour();
			b.Send("OnGUI");
			b.guiDepth = GUI.depth;
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.started && b.enabledValue && b.go.activeInHierarchy)
					yield return b;
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || b.started || !b.awoken || !b.enabledValue || !b.go.activeInHierarchy)
					continue;
				b.started = true;
				b.Send("Start");
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.destroyed || b.coroutines.Count == 0)
					continue;
				foreach (Coroutine c in b.coroutines.ToArray())
					if (!c.done && c.Ready(endOfFrame))
						c.Step();
				b.coroutines.RemoveAll(c => c.done);
			}
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.cancelled || i.owner.destroyed)
				{
					i.cancelled = true;
					continue;
				}
				if (time < i.at || !i.owner.go.activeInHierarchy)
					continue;
				if (i.rate > 0f)
					i.at += i.rate;
				else
					i.cancelled = true;
				i.owner.Send(i.method);
			}
			invokes.RemoveAll(i => i.cancelled);
		}

		static void RunDestroyQueue()
		{
			List<KeyValuePair<Object, double>> due = destroyQueue.Where(p => p.Value <= time).ToList();
			destroyQueue.RemoveAll(p => p.Value <= time);
			foreach (KeyValuePair<Object, double> p in due)
				DestroyNow(p.Key);
		}

		static void LoadPendingLevel()
		{
			string level = pendingLevel;
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentTransform == null && !go.keep)
					DestroyNow(go);
			pendingLevel = null;
			LoadedLevel = level;
			if (SceneBuilder != null)
				SceneBuilder(level);
			RunDestroyQueue(); // what the new scene destroyed in Awake is gone before any Start, as in Unity
		}

		internal static void Register(GameObject go)
		{
			go.live = true;
			objects.Add(go);
			foreach (Component c in go.components)
				if (c is MonoBehaviour)
					behaviours.Add((MonoBehaviour)c);
		}

		internal static void MakeAsset(GameObject root)
		{
			foreach (GameObject go in root.transform.Subtree())
			{
				go.asset = true;
				go.live = false;
				objects.Remove(go);
				foreach (Component c in go.components)
					if (c is MonoBehaviour)
						behaviours.Remove((MonoBehaviour)c);
			}
		}

		internal static void Activate(GameObject root)
		{
			foreach (GameObject go in root.transform.Subtree())
				if (!go.destroyed && go.activeInHierarchy)
					SetLive(go, true);
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (c.awoken)
			{
				if (mb != null && mb.enabledValue)
					mb.Send("OnEnable");
				return;
			}
			c.awoken = true;
			if (mb == null)
			{
				c.OnAwake();
				return;
			}
			mb.Send("Awake");
			if (!mb.destroyed && mb.enabledValue && mb.go.activeInHierarchy)
				mb.Send("OnEnable");
		}

		internal static void SetLive(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed)
					continue;
				if (on)
					Awaken(c);
				else if (c is MonoBehaviour && c.awoken)
				{
					MonoBehaviour mb = (MonoBehaviour)c;
					if (mb.enabledValue)
						mb.Send("OnDisable");
					mb.StopAllCoroutines();
				}
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject g = obj as GameObject;
			if (g != null)
			{
				List<GameObject> tree = g.transform.Subtree();
				foreach (GameObject go in tree)
					if (go.live && go.activeInHierarchy)
						foreach (Component c in go.components.ToArray())
							if (c is MonoBehaviour && c.awoken && ((MonoBehaviour)c).enabledValue)
								((MonoBehaviour)c).Send("OnDisable");
				foreach (GameObject go in tree)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour)
							Retire((MonoBehaviour)c);
				foreach (GameObject go in tree)
				{
					go.destroyed = true;
					foreach (Component c in go.components)
						c.destroyed = true;
				}
				if (g.transform.parentTransform != null)
					g.transform.parentTransform.children.Remove(g.transform);
				return;
			}
			Component comp = obj as Component;
			if (comp is Transform)
				return;
			if (comp is MonoBehaviour)
			{
				MonoBehaviour mb = (MonoBehaviour)comp;
				if (mb.awoken && mb.enabledValue && mb.go.live && mb.go.activeInHierarchy)
					mb.Send("OnDisable");
				Retire(mb);
			}
			obj.destroyed = true;
			if (comp != null)
				comp.go.components.Remove(comp);
		}

		static void Retire(MonoBehaviour mb)
		{
			if (mb.awoken && mb.go.live)
				mb.Send("OnDestroy");
			mb.StopAllCoroutines();
			mb.CancelInvoke();
		}

		internal static MethodInfo FindMethod(Type type, string name, int paramCount)
		{
			Dictionary<string, MethodInfo> cache;
			if (!methodCache.TryGetValue(type, out cache))
				methodCache[type] = cache = new Dictionary<string, MethodInfo>();
			string key = name + "/" + paramCount;
			MethodInfo m;
			if (cache.TryGetValue(key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == paramCount);
			cache[key] = m;
			return m;
		}

		internal static void LogException(Exception e)
		{
			string text = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace;
			Errors.Add(text);
			Console.WriteLine(text);
		}
	}
}
