// Stand-in for UnityEngine's object model: Object, GameObject, Component, Transform, RectTransform,
// Behaviour, MonoBehaviour, the asset classes (Sprite, Texture2D, AudioClip, Font, Material, TextAsset, ...),
// the yield instructions, Coroutine and the serialization attributes. The engine's work (player loop,
// destruction, copying, placeholders) is done by StandIn.World in StandInWorld.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	/// <summary>
	/// Identity, destroyed state, names and the hierarchy are kept in plain managed fields. Ids
	/// come from a static counter rather than engine instance ids, and an object compares equal to
	/// null once its destroyed flag is set.
	/// </summary>
	public class Object
	{
		static int nextId;
		[NoCopy] internal readonly int id = ++nextId;
		[NoCopy] internal bool destroyed;
		[NoCopy] string objName = "";

		public string name
		{
			get { return this is Component c && !ReferenceEquals(c.gameObject, null) ? c.gameObject.name : objName; }
			set { if (this is Component c && !ReferenceEquals(c.gameObject, null)) c.gameObject.name = value; else objName = value ?? ""; }
		}

		internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object x, Object y)
		{
			bool xn = IsNull(x), yn = IsNull(y);
			if (xn || yn) return xn && yn;
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) => !(x == y);
		public static implicit operator bool(Object exists) => !IsNull(exists);
		public override bool Equals(object other) => ReferenceEquals(this, other) || (other == null && destroyed);
		public override int GetHashCode() => id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		internal virtual Object CloneAsset()
		{
			var c = (Object)MemberwiseClone();
			typeof(Object).GetField("id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(c, ++nextId);
			c.objName = objName + "(Clone)";
			return c;
		}

		public static Object Instantiate(Object original) => World.Instantiate(original, null, false, null, null);
		public static T Instantiate<T>(T original) where T : Object => (T)World.Instantiate(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)World.Instantiate(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)World.Instantiate(original, parent, true, position, rotation);

		public static void Destroy(Object obj) => World.Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) => World.Destroy(obj, t);
		[Obsolete("use Object.Destroy instead.")] public static void DestroyObject(Object obj) => World.Destroy(obj, 0f);
		[Obsolete("use Object.Destroy instead.")] public static void DestroyObject(Object obj, float t) => World.Destroy(obj, t);
		public static void DontDestroyOnLoad(Object target) => World.DontDestroyOnLoad(target);
		public static T FindObjectOfType<T>() where T : Object => (T)World.FindObjectOfType(typeof(T));
		public static T[] FindObjectsOfType<T>() where T : Object => World.FindObjectsOfType(typeof(T)).ConvertAll(o => (T)o).ToArray();
	}

	public sealed class GameObject : Object
	{
		[NoCopy] internal readonly List<Component> components = new List<Component>();
		[NoCopy] internal Transform tf;
		[NoCopy] internal bool activeSelfValue = true;
		[NoCopy] internal bool placeholder;
		[NoCopy] internal bool fieldPlaceholder;   // made for a null serialized field, not yet found by path
		[NoCopy] internal bool assetRoot;   // a prefab asset: never live
		[NoCopy] internal bool dontDestroy;
		[NoCopy] string tagValue = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false, false) { }
		internal GameObject(string name, bool asset, bool placeholder)
		{
			this.name = name;
			assetRoot = asset;
			this.placeholder = placeholder;
			// Every GameObject gets a RectTransform here, whereas Unity gives a new GameObject a
			// plain Transform, so a check for RectTransform succeeds on every object.
			tf = new RectTransform();
			tf.go = this;
			components.Add(tf);
			World.Register(this);
		}

		public Transform transform => tf;
		public GameObject gameObject => this;
		/// <summary>
		/// Any int is accepted, whereas Unity rejects layers outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted as a tag and null becomes Untagged, whereas Unity rejects tags
		/// not defined in the project.
		/// </summary>
		public string tag { get => tagValue; set => tagValue = value ?? "Untagged"; }
		public bool CompareTag(string tag) => tagValue == tag;
		public bool activeSelf => activeSelfValue;
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed) return false;
				Transform t = tf;
				while (t != null)
				{
					var g = t.gameObject;
					if (!g.activeSelfValue) return false;
					if (t.parentTf == null) return !g.assetRoot;
					t = t.parentTf;
				}
				return false;
			}
		}
		[Obsolete("GameObject.active is obsolete. Use GameObject.SetActive(), GameObject.activeSelf or GameObject.activeInHierarchy.")]
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value) => World.SetActive(this, value);
		[Obsolete("gameObject.SetActiveRecursively() is obsolete. Use GameObject.SetActive(), which is now inherited by children.")]
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform c in tf.children.ToArray()) c.gameObject.SetActiveRecursively(state);
			SetActive(state);
		}

		public T AddComponent<T>() where T : Component => (T)World.AddComponent(this, typeof(T));
		public T GetComponent<T>() => (T)(object)World.GetComponent(this, typeof(T));
		public Component GetComponent(Type type) => World.GetComponent(this, type);
		public Component GetComponent(string type) => World.GetComponentByName(this, type);
		public T[] GetComponents<T>() => World.GetComponents(this, typeof(T)).ConvertAll(c => (T)(object)c).ToArray();
		public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
		public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)World.GetComponentInChildren(this, typeof(T), includeInactive);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => World.GetComponentsInChildren(this, typeof(T), includeInactive).ConvertAll(c => (T)(object)c).ToArray();

		public static GameObject Find(string name) => World.FindActive(name);
	}

	public class Component : Object
	{
		[NoCopy] internal GameObject go;
		[NoCopy] internal bool awoken, onEnabled, started, queued;

		public GameObject gameObject => go;
		public Transform transform => go?.tf;
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T GetComponentInParent<T>() => (T)(object)World.GetComponentInParent(go, typeof(T));
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;
		public bool enabled
		{
			get => enabledValue;
			set { if (enabledValue == value) return; enabledValue = value; World.EnabledChanged(this); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => World.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => World.StartCoroutine(this, methodName, null);
		public void StopCoroutine(Coroutine routine) => World.StopCoroutine(this, routine);
		public void StopCoroutine(string methodName) => World.StopCoroutine(this, methodName);
		public void StopAllCoroutines() => World.StopAllCoroutines(this);
	}

	public class Transform : Component, IEnumerable
	{
		[NoCopy] internal Transform parentTf;
		[NoCopy] internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPos = Vector3.zero;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;

		public Transform parent { get => parentTf; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform parent, bool worldPositionStays) => World.SetParent(this, parent, worldPositionStays);
		public Transform root { get { var t = this; while (t.parentTf != null) t = t.parentTf; return t; } }
		[Obsolete("use Transform.childCount instead.")] public int GetChildCount() => children.Count;
		public Transform GetChild(int index)
		{
			if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
			return children[index];
		}
		public Transform Find(string n) => World.FindChild(this, n);
		[Obsolete("FindChild has been deprecated. Use Find instead (UnityUpgradable) -> Find([mscorlib] System.String)", false)]
		public Transform FindChild(string n) => World.FindChild(this, n);
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 v = localRot * Vector3.Scale(localScl, p) + localPos;
			return parentTf == null ? v : parentTf.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = parentTf == null ? p : parentTf.InverseTransformPoint(p);
			v = Quaternion.Inverse(localRot) * (v - localPos);
			return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
		}
		static float Div(float a, float b) => b == 0 ? 0 : a / b;

		public Vector3 position
		{
			get => parentTf == null ? localPos : parentTf.TransformPoint(localPos);
			set => localPos = parentTf == null ? value : parentTf.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parentTf == null ? localRot : parentTf.rotation * localRot;
			set => localRot = parentTf == null ? value : Quaternion.Inverse(parentTf.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => parentTf == null ? localScl : Vector3.Scale(parentTf.lossyScale, localScl);

		public void Rotate(Vector3 eulers) => localRot = localRot * Quaternion.Euler(eulers);
	}

	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
		/// <summary>
		/// Only the local x and y are used; Unity's anchoredPosition is measured from the anchors
		/// and pivot, which this stub does not model.
		/// </summary>
		public Vector2 anchoredPosition { get => new Vector2(localPos.x, localPos.y); set => localPos = new Vector3(value.x, value.y, localPos.z); }
	}

	// ---- assets ----
	public class ScriptableObject : Object
	{
		/// <summary>
		/// Only constructs the object; Unity's CreateInstance also runs the new object's Awake and
		/// OnEnable.
		/// </summary>
		public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
	}
	public class Texture : Object
	{
		public virtual int width { get; set; } = 64;
		public virtual int height { get; set; } = 64;
	}
	public sealed class Texture2D : Texture { }
	public sealed class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect { get; internal set; } = new Rect(0, 0, 64, 64);
		public Vector2 pivot { get; internal set; } = new Vector2(32, 32);
		/// <summary>
		/// The pivot is stored as passed. Unity takes a normalized pivot here and reports
		/// sprite.pivot in pixels, so Create(t, r, new Vector2(0.5f, 0.5f)) gives (0.5, 0.5) here
		/// but a pixel position in Unity.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
			new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture != null ? texture.name : "" };
	}
	public sealed class AudioClip : Object { }
	public class Font : Object { public Material material { get; set; } }
	/// <summary>
	/// Always returns a new Shader with the given name, even for unknown names, where Unity returns
	/// null.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
	public class Material : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public void SetFloat(int nameID, float value) => floats["#" + nameID] = value;
	}
	public class TextAsset : Object
	{
		internal byte[] data = new byte[0];
		public string text
		{
			get
			{
				int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
				return System.Text.Encoding.UTF8.GetString(data, skip, data.Length - skip);
			}
		}
		public override string ToString() => text;
	}
	public class RuntimeAnimatorController : Object { }
	public class AssetBundle : Object
	{
		/// <summary>
		/// Loads nothing: the request's asset is null and Unload does nothing, unlike Unity's
		/// AssetBundle.
		/// </summary>
		public AssetBundleRequest LoadAssetAsync(string name, Type type) => new AssetBundleRequest(null);
		public void Unload(bool unloadAllLoadedObjects) { }
	}

	// ---- attributes ----
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute { }
	public interface ISerializationCallbackReceiver { void OnBeforeSerialize(); void OnAfterDeserialize(); }

	public class UnityException : Exception { public UnityException(string message) : base(message) { } }

	// ---- yield instructions ----
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}
	public class AssetBundleRequest : YieldInstruction
	{
		internal AssetBundleRequest(Object asset) { this.asset = asset; }
		public Object asset { get; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal IEnumerator root;
		internal string methodName;
		internal bool done;
		internal int waitKind;       // 0 next frame, 1 seconds, 2 end of frame, 3 other coroutine, 4 custom instruction
		internal double resumeAt;
		internal int yieldFrame;
		internal Coroutine waitOn;
		internal CustomYieldInstruction custom;
		internal Coroutine() { }
	}
}

namespace StandIn
{
	/// <summary>Marks stand-in fields that Instantiate must not copy (engine bookkeeping).</summary>
	[AttributeUsage(AttributeTargets.Field)]
	internal sealed class NoCopyAttribute : Attribute { }
}
