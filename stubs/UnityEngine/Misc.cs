// Stand-in for the Unity engine (UnityEngine): Time, Screen, Application, Debug, Resources, SystemInfo, Cursor, rendering and audio holders;
// AndroidJavaObject/AndroidJavaClass reach no Android runtime and answer default values (the android id sent to the server is null).
using System;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		public static float deltaTime { get { return EngineLoop.inFixedUpdate ? EngineLoop.FixedStep : EngineLoop.FixedStep * scale; } }
		public static float time { get { return (float)EngineLoop.time; } }
		public static float realtimeSinceStartup { get { return (float)EngineLoop.unscaledTime; } }

		public static float timeScale
		{
			get { return scale; }
			set { scale = value; }
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static int sleepTimeout;
	}

	public enum RuntimePlatform { LinuxPlayer = 13, IPhonePlayer = 8, Android = 11 }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static void LoadLevel(string name) { EngineLoop.pendingLevel = name; }

		public static bool isLoadingLevel { get { return EngineLoop.pendingLevel != null; } }
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static NetworkReachability internetReachability
		{
			get { return string.IsNullOrEmpty(EngineLoop.ServerUrl) ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; }
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			if (!EngineLoop.Quiet)
				Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			EngineLoop.Errors.Add("" + message);
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		static Object Load(string path, Type type)
		{
			Object o;
			if (EngineLoop.ResourceTable.TryGetValue(path, out o) && type.IsInstanceOfType(o))
				return o;
			return EngineLoop.ResourceFallback == null ? null : EngineLoop.ResourceFallback(path, type);
		}
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Desktop"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class AndroidJavaObject
	{
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T CallStatic<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;

		public Material() { }

		public void SetTextureOffset(string propertyName, Vector2 offset) { }
		public void SetTextureScale(string propertyName, Vector2 scale) { }
	}

	public class Mesh : Object
	{
	}

	public class Renderer : Component
	{
		internal bool enabledValue = true;
		Material mat;

		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; }
		}

		public Material material
		{
			get { return mat ?? (mat = new Material { name = name }); }
			set { mat = value; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
		public float maxSize;
	}

	public class ParticleAnimator : Component
	{
		public float sizeGrow;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			objName = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		public bool mute;
		internal bool playing;
		internal bool paused;

		public bool isPlaying { get { return playing && !paused; } }

		public void Play()
		{
			playing = true;
			paused = false;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
		}

		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
		public void PlayOneShot(AudioClip clip) { }
	}
}
