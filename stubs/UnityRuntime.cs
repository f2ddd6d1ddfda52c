// Stand-in for UnityEngine's runtime services and built-in components: Time, Application, Input, Screen,
// Debug (to stderr), PlayerPrefs (kept in a file), Resources (Resources/ beside the program), Camera,
// Physics2D with Collider2D/BoxCollider2D, Renderer/SpriteRenderer, ParticleSystem, Animator, AudioSource,
// Canvas, CanvasGroup, TextMesh, WWW (no network: always an error) and AndroidJavaClass/Object (do nothing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using StandIn;

namespace UnityEngine
{
	public static class Time
	{
		public const float FrameSeconds = 1f / 60f;
		internal static double timeValue;
		internal static int frameCountValue;
		static float delta;
		public static float time => (float)timeValue;
		public static float deltaTime => delta;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		internal static void BeginFrame()
		{
			frameCountValue++;
			// Each frame advances a fixed 1/60 s times timeScale, so time and deltaTime repeat
			// exactly from run to run; Unity measures the real time between frames.
			delta = FrameSeconds * timeScale;
			timeValue += delta;
		}
		internal static void Reset() { timeValue = 0; frameCountValue = 0; delta = 0; timeScale = 1f; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
	public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

	public static class Application
	{
		/// <summary>
		/// Always LinuxPlayer, whatever machine runs the program; Unity reports the platform
		/// actually running.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		static string Dir(string sub)
		{
			var p = Path.Combine(AppContext.BaseDirectory, sub);
			try { Directory.CreateDirectory(p); }
			catch (Exception) { p = Path.Combine(Path.GetTempPath(), "standin-" + sub); Directory.CreateDirectory(p); }
			return p;
		}
		public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH") is string s && s.Length > 0 ? Directory.CreateDirectory(s).FullName : Dir("PersistentData");
		public static string streamingAssetsPath => Dir("StreamingAssets");
		public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
		public static string version => "1.0";
		public static int targetFrameRate { get; set; } = 60;
		/// <summary>
		/// Always NotReachable, in step with WWW failing; Unity reports the device's actual
		/// connection.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
		/// <summary>
		/// Only logs the URL; Unity opens it with the system's browser or handler.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
		public static void Quit() { World.quitRequested = true; Debug.Log("Application.Quit"); }
		[Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(string name) => World.RequestScene(name);
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		Menu = 319, Mouse0 = 323, Mouse1 = 324,
	}

	public static class Input
	{
		static Vector3 nextPos, pos;
		static bool nextHeld, held, prevHeld;
		static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>(), keys = new HashSet<KeyCode>();
		internal static void SetMouse(float x, float y, bool isHeld) { nextPos = new Vector3(x, y, 0); nextHeld = isHeld; }
		internal static void PressKey(KeyCode k) => nextKeys.Add(k);
		internal static void BeginFrame()
		{
			pos = nextPos; held = nextHeld;
			keys.Clear(); foreach (var k in nextKeys) keys.Add(k); nextKeys.Clear();
		}
		internal static void EndFrame() { prevHeld = held; keys.Clear(); }
		internal static void Reset() { nextPos = pos = Vector3.zero; nextHeld = held = prevHeld = false; nextKeys.Clear(); keys.Clear(); }

		public static Vector3 mousePosition => pos;
		/// <summary>
		/// Only button 0 is tracked, so other buttons always read false; Unity reports every mouse
		/// button.
		/// </summary>
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonDown(int button) => button == 0 && held && !prevHeld;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public sealed class Screen
	{
		/// <summary>
		/// Fixed portrait 720x1280, which the Camera mapping below relies on; Unity gives the
		/// current window or display size.
		/// </summary>
		public static int width => 720;
		public static int height => 1280;
	}

	/// <summary>Writes to stderr so that stdout stays Host's. STANDIN_QUIET=1 drops plain Log lines.</summary>
	public static class Debug
	{
		static readonly bool quiet = Environment.GetEnvironmentVariable("STANDIN_QUIET") == "1";
		static void Write(string kind, object message)
		{
			try { Console.Error.WriteLine("[" + kind + "] " + (message == null ? "Null" : message.ToString())); } catch (Exception) { }
		}
		public static void Log(object message) { if (!quiet) Write("Log", message); }
		public static void LogWarning(object message) { if (!quiet) Write("Warning", message); }
		public static void LogError(object message) => Write("Error", message);
		public static void LogException(Exception exception) => Write("Exception", exception);
		public static void Break() { }
	}

	/// <summary>Kept in the file named by PLAYERPREFS_FILE (default playerprefs.txt in the current folder):
	/// loaded on first use, written by Save() and at quit. One "type&lt;TAB&gt;key&lt;TAB&gt;value" line per key.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string file;
		internal static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") is string s && s.Length > 0 ? s : Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.txt");
		internal static void Unload() { values = null; file = null; }

		static string Esc(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unesc(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(s[i]);
			}
			return sb.ToString();
		}

		static Dictionary<string, object> V
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				file = FilePath;
				if (File.Exists(file))
					foreach (var line in File.ReadAllLines(file, Encoding.UTF8))
					{
						var p = line.Split('\t');
						if (p.Length != 3) continue;
						var key = Unesc(p[1]);
						var ci = System.Globalization.CultureInfo.InvariantCulture;
						if (p[0] == "i" && int.TryParse(p[2], System.Globalization.NumberStyles.Integer, ci, out var i)) values[key] = i;
						else if (p[0] == "f" && float.TryParse(p[2], System.Globalization.NumberStyles.Float, ci, out var f)) values[key] = f;
						else if (p[0] == "s") values[key] = Unesc(p[2]);
					}
				return values;
			}
		}

		public static void Save()
		{
			if (values == null) return;
			var ci = System.Globalization.CultureInfo.InvariantCulture;
			var lines = values.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv =>
				kv.Value is int i ? "i\t" + Esc(kv.Key) + "\t" + i.ToString(ci)
				: kv.Value is float f ? "f\t" + Esc(kv.Key) + "\t" + f.ToString("R", ci)
				: "s\t" + Esc(kv.Key) + "\t" + Esc((string)kv.Value));
			var dir = Path.GetDirectoryName(Path.GetFullPath(file));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllLines(file, lines, new UTF8Encoding(false));
		}

		public static void SetInt(string key, int value) => V[key] = value;
		public static void SetFloat(string key, float value) => V[key] = value;
		public static void SetString(string key, string value) => V[key] = value ?? "";
		public static int GetInt(string key, int defaultValue) => V.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue) => V.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue) => V.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void DeleteAll() => V.Clear();
	}

	/// <summary>TextAssets from Resources/&lt;path&gt;.txt|.json|.bytes beside the program (absent: null);
	/// absent prefabs: placeholder prefab assets; absent Sprite/Texture2D/AudioClip/...: blank assets.</summary>
	public static class Resources
	{
		static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static void Reset() { cache.Clear(); prefabs.Clear(); }
		static GameObject PrefabFor(string path, string last)
		{
			if (prefabs.TryGetValue(path, out var g) && g) return g;
			if (prefabs.TryGetValue(last, out g) && g) return g;
			return Engine.Prefab(last);
		}
		internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string path, Type systemTypeInstance)
		{
			if (path == null) return null;
			var type = systemTypeInstance ?? typeof(Object);
			if (type == typeof(TextAsset) || type == typeof(Object))
			{
				foreach (var ext in new[] { ".txt", ".json", ".bytes", ".csv", ".xml" })
				{
					var f = Path.Combine(Root, path + ext);
					if (File.Exists(f)) return new TextAsset { name = Path.GetFileName(path), data = File.ReadAllBytes(f) };
				}
				if (type == typeof(TextAsset)) return null;
			}
			string last = path.Substring(path.LastIndexOf('/') + 1);
			if (type == typeof(Object) || type == typeof(GameObject)) return PrefabFor(path, last);
			if (typeof(Component).IsAssignableFrom(type)) return PrefabFor(path, last).GetComponent(type);
			var key = (path, type);
			if (cache.TryGetValue(key, out var o) && o) return o;
			// A missing asset of a concrete type comes back as a new blank instance named after
			// the last path part and cached per path and type; Unity returns null when nothing is
			// found.
			if (!type.IsAbstract) { o = (Object)Activator.CreateInstance(type, true); o.name = last; }
			else return null;
			cache[key] = o;
			return o;
		}
	}

	// ---- components ----
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public Material material { get; set; } = new Material();
		public Material sharedMaterial { get; set; }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}
	public class ParticleSystemRenderer : Renderer { }
	public class ParticleSystem : Component
	{
		/// <summary>
		/// Does nothing, so no particles appear; Unity starts the system.
		/// </summary>
		public void Play() { }
		public EmissionModule emission => new EmissionModule(this);
		internal bool emissionEnabled = true;
		public struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public bool enabled { get => ps.emissionEnabled; set => ps.emissionEnabled = value; }
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		/// <summary>
		/// Parameters are only stored and no state machine runs, so no animation plays, unlike
		/// Unity.
		/// </summary>
		public void SetTrigger(string name) => parameters[name] = true;
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetInteger(string name, int value) => parameters[name] = value;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		/// <summary>
		/// Play and Stop do nothing and no sound is heard; Unity starts and stops the clip.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }
	public class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public bool overrideSorting { get; set; }
		public Camera worldCamera { get; set; }
		public RenderMode renderMode { get; set; }
	}
	public class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; }
		public Color color { get; set; } = Color.white;
		public TextAnchor anchor { get; set; }
	}

	/// <summary>Orthographic: screen 720x1280 maps to a world box of height 2*orthographicSize around the camera.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; } = true;

		public static Camera main
		{
			get
			{
				foreach (var c in World.components)
					if (c is Camera cam && !cam.destroyed && cam.enabled && cam.gameObject.activeInHierarchy && cam.gameObject.CompareTag("MainCamera")) return cam;
				return null;
			}
		}

		/// <summary>
		/// Pixels per world unit, e.g. 1280 / (2 * 5) = 128 at the default size; the mapping stays
		/// orthographic even when orthographic is false, where Unity would use perspective.
		/// </summary>
		float Unit => Screen.height / (2f * orthographicSize);
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) / Unit, p.y + (position.y - Screen.height / 2f) / Unit, p.z + position.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var p = transform.position;
			return new Vector3((position.x - p.x) * Unit + Screen.width / 2f, (position.y - p.y) * Unit + Screen.height / 2f, position.z - p.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		public Vector3 ViewportToScreenPoint(Vector3 position) => new Vector3(position.x * Screen.width, position.y * Screen.height, position.z);
		public Vector3 ViewportToWorldPoint(Vector3 position) => ScreenToWorldPoint(ViewportToScreenPoint(position));
		public Vector3 WorldToViewportPoint(Vector3 position) => ScreenToViewportPoint(WorldToScreenPoint(position));
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
		internal virtual bool Contains(Vector2 p) => false;
		internal virtual Vector2 Center
		{
			get { var s = transform.lossyScale; var w = transform.position; return new Vector2(w.x + offset.x * s.x, w.y + offset.y * s.y); }
		}
	}
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);
		/// <summary>
		/// Axis-aligned test that ignores the transform's rotation; Unity's box turns with the
		/// object.
		/// </summary>
		internal override bool Contains(Vector2 p)
		{
			var s = transform.lossyScale; var c = Center;
			float hw = Math.Abs(size.x * s.x) / 2, hh = Math.Abs(size.y * s.y) / 2;
			return p.x >= c.x - hw && p.x <= c.x + hw && p.y >= c.y - hh && p.y <= c.y + hh;
		}
	}

	public class Physics2D
	{
		/// <summary>The active, enabled collider holding the point; front-most first (lowest world z, then newest).</summary>
		public static Collider2D OverlapPoint(Vector2 point) => OverlapPointAll(point).FirstOrDefault();
		public static Collider2D[] OverlapPointAll(Vector2 point) =>
			World.components.OfType<Collider2D>()
				.Where(c => !c.destroyed && c.enabled && c.gameObject.activeInHierarchy && c.Contains(point))
				.OrderBy(c => c.transform.position.z).ThenByDescending(c => c.id).ToArray();
	}

	// ---- web and platform ----
	/// <summary>No network here: every request is done at once with an error.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		public WWW(string url) { Debug.Log("WWW " + url + ": no network"); }
		public override bool keepWaiting => false;
		public string error => "Cannot resolve destination host (no network in this build)";
		public string text => "";
		public byte[] bytes => new byte[0];
		public Texture2D texture => new Texture2D();
		public AssetBundle assetBundle => null;
		public void Dispose() { }
	}

	/// <summary>No Java here: calls do nothing and answer the default value.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject(string className, params object[] args) { }
		public void Call(string methodName, params object[] args) { }
		/// <summary>
		/// Answers default without calling anything; on Android, Unity calls the Java method.
		/// </summary>
		public ReturnType Call<ReturnType>(string methodName, params object[] args) => default;
		public FieldType GetStatic<FieldType>(string fieldName) => default;
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
