// Stand-in for the Unity engine's runtime: the object registry, the player loop (Awake, OnEnable, Start,
// FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, coroutines), destruction at the end of the frame,
// Instantiate (hierarchy copy with references re-pointed), scene loading, placeholders and the filling
// of serialized fields. Internal: the game sees it through UnityEngine's classes, Host/tests through StandIn.Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, double due)> pendingDestroy = new List<(Object, double)>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<string> errors = new List<string>();
		static string pendingScene;
		internal static bool inFrame;
		internal static bool quitRequested;
		internal static string currentScene = "";
		static int holdDepth;
		static readonly List<Component> held = new List<Component>();
		static readonly HashSet<GameObject> autoFilledPrefabs = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);

		// ------------------------------------------------------------ registry
		internal static void Register(GameObject go) => objects.Add(go);

		internal static IEnumerable<GameObject> Roots(bool includeAssets = false) =>
			objects.Where(g => !g.destroyed && g.tf.parentTf == null && (includeAssets || !g.assetRoot)).ToList();

		internal static List<GameObject> Subtree(GameObject go, bool includeInactive)
		{
			var list = new List<GameObject>();
			void Walk(GameObject g)
			{
				if (!includeInactive && !g.activeInHierarchy) return;
				list.Add(g);
				foreach (var c in g.tf.children.ToArray()) Walk(c.gameObject);
			}
			Walk(go);
			return list;
		}

		internal static bool IsStandInType(Type t) => t.Assembly == typeof(World).Assembly;

		// ------------------------------------------------------------ messages
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (methodCache.TryGetValue(key, out var m)) return m;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc && !x.IsGenericMethodDefinition);
				if (m != null) break;
			}
			methodCache[key] = m;
			return m;
		}

		internal static object Send(Component c, string message, params object[] args)
		{
			var m = FindMethod(c.GetType(), message, args.Length);
			if (m == null && args.Length > 0)
			{
				m = FindMethod(c.GetType(), message, 0);   // Unity also calls a message declared without its parameter
				args = new object[0];
			}
			if (m == null) return null;
			return InvokeSafe(c, m, args);
		}

		internal static object InvokeSafe(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { ReportException(e.InnerException ?? e); return null; }
		}

		internal static void ReportException(Exception e)
		{
			errors.Add(e.ToString());
			Debug.LogException(e);
		}

		// ------------------------------------------------------------ life cycle
		internal static void Hold() { holdDepth++; }
		internal static void Release()
		{
			if (--holdDepth > 0) return;
			holdDepth = 0;
			while (held.Count > 0)
			{
				var batch = held.ToList();
				held.Clear();
				foreach (var c in batch) c.queued = false;
				foreach (var c in batch) Wake(c);
			}
		}

		internal static void Wake(Component c)
		{
			if (c.destroyed || c.go == null) return;
			if (holdDepth > 0)
			{
				if (!c.queued) { c.queued = true; held.Add(c); }
				return;
			}
			if (!c.go.activeInHierarchy) return;
			if (!c.awoken)
			{
				c.awoken = true;
				if (c is MonoBehaviour) Send(c, "Awake");
				if (c.destroyed || !c.go.activeInHierarchy) return;
			}
			if (c is Behaviour b && b.enabled && !c.onEnabled)
			{
				c.onEnabled = true;
				if (c is MonoBehaviour) Send(c, "OnEnable");
			}
		}

		static void Disable(Component c)
		{
			if (!c.onEnabled) return;
			c.onEnabled = false;
			if (c is MonoBehaviour) Send(c, "OnDisable");
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.go == null || b.destroyed) return;
			if (b.enabled) { if (b.awoken) Wake(b); }
			else Disable(b);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.destroyed || go.activeSelfValue == value) return;
			var before = Subtree(go, true).Select(g => (g, g.activeInHierarchy)).ToList();
			go.activeSelfValue = value;
			ActivityChanged(before);
		}

		static void ActivityChanged(List<(GameObject g, bool was)> before)
		{
			foreach (var (g, was) in before)
			{
				if (g.destroyed) continue;
				bool now = g.activeInHierarchy;
				if (was == now) continue;
				foreach (var c in g.components.ToArray())
				{
					if (now) Wake(c);
					else
					{
						Disable(c);
						if (c is MonoBehaviour mb) StopAllCoroutines(mb);
					}
				}
			}
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			if (go == null || go.destroyed) throw new NullReferenceException("AddComponent on a destroyed GameObject");
			if (type == typeof(Transform) || type == typeof(RectTransform)) return go.tf;
			if (type.IsAbstract || !typeof(Component).IsAssignableFrom(type))
				throw new ArgumentException("Can't add component of type " + type.Name);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			components.Add(c);
			Wake(c);
			return c;
		}

		// ------------------------------------------------------------ component lookup (placeholders)
		internal static Component Existing(GameObject go, Type type)
		{
			foreach (var c in go.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		/// <summary>
		/// Unity's GetComponent returns null when the object has no such component. Here, on an
		/// object made as a placeholder, a missing component is created instead. PlaceholderType
		/// picks its class, and a game script is filled by AutoFill before Release lets it wake.
		/// Objects not made as placeholders behave as in Unity.
		/// </summary>
		internal static Component GetComponent(GameObject go, Type type)
		{
			var c = Existing(go, type);
			if (c != null || !go.placeholder || go.destroyed) return c;
			var concrete = PlaceholderType(type, go.name);
			if (concrete == null) return null;
			if (IsStandInType(concrete)) return AddComponent(go, concrete);
			// a game script the placeholder "carries": fill its serialized fields before it wakes
			Hold();
			try
			{
				c = AddComponent(go, concrete);
				AutoFill(c);
			}
			finally { Release(); }
			return c;
		}

		static readonly Dictionary<Type, Type> abstractDefaults = new Dictionary<Type, Type>
		{
			{ typeof(Collider2D), typeof(BoxCollider2D) },
			{ typeof(Renderer), typeof(SpriteRenderer) },
			{ typeof(UnityEngine.UI.Graphic), typeof(UnityEngine.UI.Image) },
			{ typeof(UnityEngine.UI.MaskableGraphic), typeof(UnityEngine.UI.Image) },
			{ typeof(UnityEngine.UI.Selectable), typeof(UnityEngine.UI.Button) },
			{ typeof(UnityEngine.UI.BaseMeshEffect), typeof(UnityEngine.UI.Shadow) },
			{ typeof(UnityEngine.UI.LayoutGroup), typeof(UnityEngine.UI.GridLayoutGroup) },
		};
		static readonly Dictionary<(Type, string), Type> placeholderTypes = new Dictionary<(Type, string), Type>();
		static List<Type> gameTypes;
		static int gameTypesAssemblies;

		internal static string BaseName(string name)
		{
			while (name.EndsWith("(Clone)")) name = name.Substring(0, name.Length - 7).TrimEnd();
			return name;
		}

		static Type PlaceholderType(Type type, string name)
		{
			if (type.IsInterface || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)
				|| typeof(Transform).IsAssignableFrom(type) || !typeof(Component).IsAssignableFrom(type)) return null;
			if (IsStandInType(type))
			{
				if (abstractDefaults.TryGetValue(type, out var d)) return d;
				if (!type.IsAbstract) return type;
				return typeof(World).Assembly.GetTypes().Where(t => !t.IsAbstract && type.IsAssignableFrom(t) && !t.IsGenericType)
					.OrderBy(t => t.FullName, StringComparer.Ordinal).FirstOrDefault();
			}
			name = BaseName(name);
			var key = (type, name);
			if (placeholderTypes.TryGetValue(key, out var found)) return found;
			found = GameTypes().FirstOrDefault(t => !t.IsAbstract && t.Name == name && type.IsAssignableFrom(t));
			placeholderTypes[key] = found;
			return found;
		}

		internal static List<Type> GameTypes()
		{
			var all = AppDomain.CurrentDomain.GetAssemblies();
			if (gameTypes != null && gameTypesAssemblies == all.Length) return gameTypes;
			gameTypesAssemblies = all.Length;
			placeholderTypes.Clear();
			var list = new List<Type>();
			foreach (var asm in all)
			{
				if (asm.IsDynamic || asm == typeof(World).Assembly) continue;
				var n = asm.GetName().Name ?? "";
				if (n.StartsWith("System") || n.StartsWith("Microsoft") || n.StartsWith("xunit") || n == "mscorlib" || n == "netstandard") continue;
				Type[] types;
				try { types = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
				list.AddRange(types.Where(t => typeof(Component).IsAssignableFrom(t)));
			}
			return gameTypes = list;
		}

		internal static Component GetComponentByName(GameObject go, string typeName)
		{
			foreach (var c in go.components) if (!c.destroyed && (c.GetType().Name == typeName || c.GetType().FullName == typeName)) return c;
			if (!go.placeholder) return null;
			var t = typeof(World).Assembly.GetTypes().Concat(GameTypes()).FirstOrDefault(x => x.Name == typeName && typeof(Component).IsAssignableFrom(x));
			return t == null ? null : GetComponent(go, t);
		}

		internal static List<Component> GetComponents(GameObject go, Type type)
		{
			var list = go.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToList();
			if (list.Count == 0 && go.placeholder) { var c = GetComponent(go, type); if (c != null) list.Add(c); }
			return list;
		}

		internal static Component GetComponentInParent(GameObject go, Type type)
		{
			// This walk ignores whether each object is active. Unity's GetComponentInParent with
			// no includeInactive argument returns only components on active GameObjects.
			for (var t = go.tf; t != null; t = t.parentTf) { var c = Existing(t.gameObject, type); if (c != null) return c; }
			return null;
		}

		internal static Component GetComponentInChildren(GameObject go, Type type, bool includeInactive)
		{
			foreach (var g in Subtree(go, true))
			{
				if (!includeInactive && g != go && !g.activeInHierarchy) continue;
				var c = Existing(g, type);
				if (c != null) return c;
			}
			return go.placeholder ? GetComponent(go, type) : null;
		}

		internal static List<Component> GetComponentsInChildren(GameObject go, Type type, bool includeInactive)
		{
			var list = new List<Component>();
			foreach (var g in Subtree(go, true))
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				list.AddRange(g.components.Where(c => !c.destroyed && type.IsInstanceOfType(c)));
			}
			return list;
		}

		// ------------------------------------------------------------ hierarchy
		internal static void SetParent(Transform t, Transform parent, bool worldPositionStays)
		{
			if (t.parentTf == parent) return;
			for (var p = parent; p != null; p = p.parentTf) if (p == t) return;   // no cycles
			var before = Subtree(t.gameObject, true).Select(g => (g, g.activeInHierarchy)).ToList();
			bool wasKept = t.root.gameObject.dontDestroy;
			Vector3 wp = t.position, ws = t.lossyScale;
			Quaternion wr = t.rotation;
			t.parentTf?.children.Remove(t);
			t.parentTf = parent;
			parent?.children.Add(t);
			if (worldPositionStays)
			{
				t.position = wp;
				t.rotation = wr;
				var ps = parent == null ? Vector3.one : parent.lossyScale;
				t.localScale = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
			}
			t.gameObject.dontDestroy = parent == null && wasKept;   // stays in the scene it was in
			ActivityChanged(before);
		}

		internal static Transform FindChild(Transform t, string path)
		{
			if (path == null) return null;
			var cur = t;
			foreach (var part in path.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (var c in cur.children) if (!c.destroyed && c.gameObject.name == part) { next = c; break; }
				if (next == null)
				{
					// Transform.Find in Unity returns null for a missing child. Here, under a
					// placeholder, the missing part is made up instead: either a field placeholder
					// of t moves down to where the path first names it, or a new placeholder child
					// is created, so every later part resolves too.
					if (!cur.gameObject.placeholder) return null;
					// A field's placeholder is the object the inspector put there: it stands where the code first finds its name by path.
					if (cur != t) foreach (var c in t.children) if (!c.destroyed && c.gameObject.fieldPlaceholder && c.gameObject.name == part) { next = c; break; }
					if (next != null)
					{
						next.gameObject.fieldPlaceholder = false;
						t.children.Remove(next);
						cur.children.Add(next);
						next.parentTf = cur;
					}
					else next = NewPlaceholder(part, cur).tf;
				}
				cur = next;
			}
			return cur;
		}

		internal static GameObject NewPlaceholder(string name, Transform parent)
		{
			var g = new GameObject(name, false, true);
			if (parent != null) { g.tf.parentTf = parent; parent.children.Add(g.tf); }
			return g;
		}

		internal static GameObject FindPath(string path, bool activeOnly)
		{
			if (string.IsNullOrEmpty(path)) return null;
			var parts = path.Trim('/').Split('/');
			return FindBelow(Roots().Select(r => r.tf), parts, 0, activeOnly)?.gameObject;
		}

		// Tries every sibling of that name in turn, as same-named siblings are common (rows, pages);
		// "name#N" is the Nth sibling of that name, counted from 1 (as Engine.Dump writes it).
		static Transform FindBelow(IEnumerable<Transform> siblings, string[] parts, int i, bool activeOnly)
		{
			// Unity reads no index in an object name. Here a trailing "#" plus a positive integer
			// picks the Nth sibling of that name, and GameObject.Find with a slash reaches this
			// path too. So an object really named "Row#2" is found only as "Row#2#1": h falls on
			// the last "#", n = 1 and the name is "Row#2". Unlike the first match, a failed branch
			// backtracks to the next same-named sibling.
			int h = parts[i].LastIndexOf('#'), n = 0, k = 0;
			string name = h > 0 && int.TryParse(parts[i].Substring(h + 1), out n) && n > 0 ? parts[i].Substring(0, h) : parts[i];
			foreach (var c in siblings)
			{
				if (c.destroyed || c.gameObject.name != name || (n > 0 && ++k != n) || (activeOnly && !c.gameObject.activeInHierarchy)) continue;
				var found = i + 1 == parts.Length ? c : FindBelow(c.children, parts, i + 1, activeOnly);
				if (found != null) return found;
			}
			return null;
		}

		internal static GameObject FindActive(string name)
		{
			if (name == null) return null;
			if (name.Contains('/')) return FindPath(name, true);
			foreach (var r in Roots())
				foreach (var g in Subtree(r, false))
					if (g.name == name) return g;
			return null;
		}

		internal static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		internal static List<Object> FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (var r in Roots())
				foreach (var g in Subtree(r, false))
				{
					if (type.IsInstanceOfType(g)) list.Add(g);
					foreach (var c in g.components)
						if (!c.destroyed && type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) list.Add(c);
				}
			return list;
		}

		internal static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.go;
			if (go == null) return;
			if (go.tf.parentTf != null) { Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			go.dontDestroy = true;
		}

		// ------------------------------------------------------------ destruction
		internal static void Destroy(Object obj, float t)
		{
			if (Object.IsNull(obj)) return;
			pendingDestroy.Add((obj, Time.timeValue + Math.Max(0f, t)));
		}

		internal static void DestroyNow(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj is GameObject go)
			{
				DestroyTree(go);
				go.tf.parentTf?.children.Remove(go.tf);
				go.tf.parentTf = null;
			}
			else if (obj is Transform tr) { Debug.LogError("Destroying the transform component is not permitted."); }
			else if (obj is Component c)
			{
				Disable(c);
				if (c is MonoBehaviour mb) StopAllCoroutines(mb);
				if (c.awoken && c is MonoBehaviour) Send(c, "OnDestroy");
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (var c in go.components.ToArray())
			{
				Disable(c);
				if (c is MonoBehaviour mb) StopAllCoroutines(mb);
			}
			foreach (var c in go.components.ToArray())
				if (c.awoken && c is MonoBehaviour && !c.destroyed) Send(c, "OnDestroy");
			foreach (var ch in go.tf.children.ToArray()) DestroyTree(ch.gameObject);
			go.destroyed = true;
			foreach (var c in go.components) c.destroyed = true;
		}

		static void ProcessDestroys(bool all)
		{
			if (pendingDestroy.Count == 0) return;
			var due = pendingDestroy.Where(p => all || p.due <= Time.timeValue + 1e-6).ToList();
			pendingDestroy.RemoveAll(p => all || p.due <= Time.timeValue + 1e-6);
			foreach (var p in due) DestroyNow(p.obj);
		}

		static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		// ------------------------------------------------------------ instantiate
		internal static Object Instantiate(Object original, Transform parent, bool worldStays, Vector3? pos, Quaternion? rot)
		{
			if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject ?? (original as Component)?.go;
			if (srcGo == null) return original.CloneAsset();
			if (srcGo.assetRoot && autoFilledPrefabs.Add(srcGo))
				foreach (var g in Subtree(srcGo, true)) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour && !IsStandInType(c.GetType())) AutoFill(c);
			Hold();
			try
			{
				var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
				var copy = CopyTree(srcGo, map);
				foreach (var kv in map)
					if (kv.Key is Component sc) CopyFields(sc, (Component)kv.Value, map);
				copy.name = srcGo.name + "(Clone)";
				if (pos.HasValue) { copy.tf.localPos = pos.Value; copy.tf.localRot = rot ?? Quaternion.identity; }
				else if (srcGo.tf.parentTf != null && (parent == null || worldStays))
				{
					copy.tf.localPos = srcGo.tf.position; copy.tf.localRot = srcGo.tf.rotation; copy.tf.localScl = srcGo.tf.lossyScale;
				}
				if (parent != null)
				{
					if (pos.HasValue || worldStays) SetParent(copy.tf, parent, true);
					else { copy.tf.parentTf = parent; parent.children.Add(copy.tf); }
				}
				foreach (var g in Subtree(copy, true)) foreach (var c in g.components) Wake(c);
				return original is GameObject ? copy : map[original];
			}
			finally { Release(); }
		}

		static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
		{
			var dst = new GameObject(src.name, false, src.placeholder);
			dst.fieldPlaceholder = src.fieldPlaceholder;
			dst.activeSelfValue = src.activeSelfValue;
			dst.tag = src.tag;
			dst.layer = src.layer;
			map[src] = dst;
			map[src.tf] = dst.tf;
			foreach (var c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				var nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.go = dst;
				dst.components.Add(nc);
				components.Add(nc);
				map[c] = nc;
			}
			foreach (var ch in src.tf.children)
			{
				if (ch.destroyed) continue;
				var cc = CopyTree(ch.gameObject, map);
				cc.tf.parentTf = dst.tf;
				dst.tf.children.Add(cc.tf);
			}
			return dst;
		}

		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] CopyableFields(Type type)
		{
			if (fieldCache.TryGetValue(type, out var f)) return f;
			var list = new List<FieldInfo>();
			// Unity's Instantiate copies only serialized fields. This list holds every instance
			// field down to Component, private and [NonSerialized] ones included, leaving out only
			// [NoCopy] and delegate fields.
			for (var t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (var fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!fi.IsDefined(typeof(NoCopyAttribute)) && !typeof(Delegate).IsAssignableFrom(fi.FieldType)) list.Add(fi);
			return fieldCache[type] = list.ToArray();
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			foreach (var f in CopyableFields(src.GetType()))
			{
				object v = f.GetValue(src);
				f.SetValue(dst, CopyValue(v, f.GetValue(dst), map));
			}
		}

		static object Repoint(object v, Dictionary<Object, Object> map) =>
			v is Object o && map.TryGetValue(o, out var n) ? n : v;

		static object CopyValue(object v, object own, Dictionary<Object, Object> map, int depth = 0)
		{
			if (v == null) return null;
			var t = v.GetType();
			if (t.IsValueType || v is string) return v;
			if (v is Object) return Repoint(v, map);
			if (v is UnityEngine.Events.UnityEvent ev) return ev.Clone(o => (Object)Repoint(o, map));
			if (v is Array arr)
			{
				var a = (Array)arr.Clone();
				if (arr.Rank == 1 && !t.GetElementType().IsValueType)
					for (int i = 0; i < a.Length; i++) a.SetValue(Repoint(a.GetValue(i), map), i);
				return a;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				var list = (IList)Activator.CreateInstance(t);
				foreach (var x in (IList)v) list.Add(Repoint(x, map));
				return list;
			}
			if (depth < 7 && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t)
				&& t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				// a [Serializable] class is copied by value, as Unity's serializer does
				var o = Activator.CreateInstance(t, true);
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && f.GetValue(v) != v)
						f.SetValue(o, CopyValue(f.GetValue(v), f.GetValue(o), map, depth + 1));
				return o;
			}
			// Unity would not copy such a value at all. Here a reference that is neither an array,
			// a List<> nor a [Serializable] class keeps the clone's own instance when its
			// initializer made one, and otherwise is shared with the original.
			if (own != null) return own;
			return v;
		}

		// ------------------------------------------------------------ serialized-field filling
		internal static void AutoFill(Component c)
		{
			for (var t = c.GetType(); t != null && t != typeof(MonoBehaviour) && !IsStandInType(t); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f) || !ReferenceEquals(f.GetValue(c), null)) continue;
					var ft = f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft))
					{
						if (f.IsDefined(typeof(HideInInspector))) continue;
						var v = FillValue(c, ft, f.Name);
						if (v != null) f.SetValue(c, v);
					}
					else f.SetValue(c, PlainValue(ft, 0));
				}
		}

		// Unity's serializer: a public or [SerializeField] field, not static/readonly/[NonSerialized].
		static bool Serialized(FieldInfo f) =>
			!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField)));

		static bool SerializableType(Type t) =>
			t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine")
			|| (t.IsDefined(typeof(SerializableAttribute), false) && !t.IsAbstract && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t));

		// What Unity's serializer leaves in a serialized field that a scene or prefab never set: "" for a
		// string, an empty array or List<>, a new instance of a [Serializable] class (its fields likewise).
		static object PlainValue(Type ft, int depth)
		{
			if (ft == typeof(string)) return "";
			if (ft.IsArray && ft.GetArrayRank() == 1 && SerializableType(ft.GetElementType())) return Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && SerializableType(ft.GetGenericArguments()[0]))
				return Activator.CreateInstance(ft);
			if (ft.IsValueType || typeof(Object).IsAssignableFrom(ft) || !SerializableType(ft) || depth >= 7) return null;
			if (ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
			var o = Activator.CreateInstance(ft, true);
			foreach (var f in ft.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (Serialized(f) && !typeof(Object).IsAssignableFrom(f.FieldType) && ReferenceEquals(f.GetValue(o), null))
					f.SetValue(o, PlainValue(f.FieldType, depth + 1));
			return o;
		}

		static Object FillValue(Component owner, Type ft, string fieldName)
		{
			if (ft == typeof(TextAsset) || ft == typeof(Object)) return null;
			// A GameObject or Transform field becomes the owner's child of the field's name,
			// created as a field placeholder when absent, and a Camera field becomes Camera.main.
			// A game component is taken first from the same root, then from any scene object.
			// Failing both, it is added to that child and filled in turn.
			if (ft == typeof(GameObject)) return ChildFor(owner, fieldName);
			if (ft == typeof(Camera) && Camera.main != null) return Camera.main;
			if (typeof(Transform).IsAssignableFrom(ft)) return ChildFor(owner, fieldName).tf;
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (!IsStandInType(ft))
				{
					var live = components.FirstOrDefault(x => !x.destroyed && ft.IsInstanceOfType(x) && x.go.tf.root.gameObject == owner.go.tf.root.gameObject && x != owner)
						?? components.FirstOrDefault(x => !x.destroyed && ft.IsInstanceOfType(x) && !x.go.tf.root.gameObject.assetRoot);
					if (live != null) return live;
				}
				var child = ChildFor(owner, fieldName);
				var existing = Existing(child, ft);
				if (existing != null) return existing;
				var concrete = PlaceholderType(ft, fieldName) ?? (!ft.IsAbstract && !IsStandInType(ft) ? ft : null);
				if (concrete == null) return null;
				var added = AddComponent(child, concrete);
				if (!IsStandInType(concrete)) AutoFill(added);
				return added;
			}
			if (ft.IsAbstract) return null;
			try { var a = (Object)Activator.CreateInstance(ft, true); a.name = fieldName; return a; }
			catch (MissingMethodException) { return null; }
		}

		static GameObject ChildFor(Component owner, string name)
		{
			foreach (var ch in owner.go.tf.children) if (!ch.destroyed && ch.gameObject.name == name) return ch.gameObject;
			var g = NewPlaceholder(name, owner.go.tf);
			g.fieldPlaceholder = true;
			return g;
		}

		// ------------------------------------------------------------ coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (mb.destroyed || !mb.go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = mb, root = routine, methodName = methodName };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, string methodName, object value)
		{
			var m = value == null ? FindMethod(mb.GetType(), methodName, 0) : FindMethod(mb.GetType(), methodName, 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var e = InvokeSafe(mb, m, value == null ? new object[0] : new[] { value }) as IEnumerator;
			return e == null ? null : StartCoroutine(mb, e, methodName);
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; return; }
				var top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { ReportException(e); co.done = true; return; }
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				co.yieldFrame = Time.frameCountValue;
				switch (y)
				{
					case null: co.waitKind = 0; return;
					case WaitForSeconds ws: co.waitKind = 1; co.resumeAt = Time.timeValue + ws.seconds; return;
					case WaitForEndOfFrame _: co.waitKind = 2; return;
					case Coroutine other: co.waitKind = 3; co.waitOn = other; return;
					case CustomYieldInstruction cy: co.waitKind = 4; co.custom = cy; return;
					case IEnumerator inner: co.stack.Push(inner); continue;
					default: co.waitKind = 0; return;
				}
			}
		}

		static void StepDue(bool endOfFrame)
		{
			foreach (var co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
				bool due;
				if (endOfFrame) due = co.waitKind == 2;
				else switch (co.waitKind)
					{
						case 0: due = Time.frameCountValue > co.yieldFrame; break;
						case 1: due = Time.frameCountValue > co.yieldFrame && Time.timeValue + 1e-5 >= co.resumeAt; break;
						case 3: due = co.waitOn == null || co.waitOn.done; break;
						case 4: due = Time.frameCountValue > co.yieldFrame && !co.custom.keepWaiting; break;
						default: due = false; break;
					}
				if (due) Step(co);
			}
			// a coroutine waiting on one that finished in this pass goes on in the same frame
			if (!endOfFrame)
			{
				var resumed = new HashSet<Coroutine>();
				for (bool again = true; again;)
				{
					again = false;
					foreach (var co in coroutines.ToArray())
						if (!co.done && co.waitKind == 3 && (co.waitOn == null || co.waitOn.done) && resumed.Add(co)) { again = true; Step(co); }
				}
			}
		}

		internal static void StopCoroutine(MonoBehaviour mb, Coroutine routine)
		{
			if (routine != null && routine.owner == mb) routine.done = true;
		}
		internal static void StopCoroutine(MonoBehaviour mb, string methodName)
		{
			foreach (var co in coroutines) if (co.owner == mb && co.methodName == methodName) co.done = true;
		}
		internal static void StopAllCoroutines(MonoBehaviour mb)
		{
			foreach (var co in coroutines) if (ReferenceEquals(co.owner, mb)) co.done = true;
		}

		// ------------------------------------------------------------ frame
		static bool Runnable(Component c) =>
			!c.destroyed && c.awoken && c is MonoBehaviour mb && mb.enabled && c.go.activeInHierarchy;

		static float fixedLeft;

		/// <summary>
		/// No physics, rendering or audio runs in this loop, so no collision or trigger message is
		/// ever sent, unlike Unity. Objects passed to Destroy go only after LateUpdate and the
		/// WaitForEndOfFrame coroutines, whereas Unity removes them before rendering.
		/// </summary>
		internal static void RunFrame()
		{
			inFrame = true;
			try
			{
				Time.BeginFrame();
				UnityEngine.Input.BeginFrame();
				var list = components.Where(c => c is MonoBehaviour).ToArray();
				foreach (var c in list)
					if (Runnable(c) && !c.started) { c.started = true; if (Send(c, "Start") is IEnumerator se && c is MonoBehaviour smb) StartCoroutine(smb, se, null); }
				for (fixedLeft += Time.deltaTime; fixedLeft >= Time.fixedDeltaTime; fixedLeft -= Time.fixedDeltaTime)
					foreach (var c in list)
						if (c.started && Runnable(c)) Send(c, "FixedUpdate");
				foreach (var c in list)
					if (c.started && Runnable(c)) Send(c, "Update");
				StepDue(false);
				foreach (var c in list)
					if (c.started && Runnable(c)) Send(c, "LateUpdate");
				StepDue(true);
				UnityEngine.Input.EndFrame();
				ProcessDestroys(false);
				// A scene asked for during the frame is built here, after this frame's
				// destructions. Its Start calls come in the next RunFrame.
				if (pendingScene != null) { var s = pendingScene; pendingScene = null; LoadSceneNow(s); }
				Compact();
			}
			finally { inFrame = false; }
		}

		// ------------------------------------------------------------ scenes
		internal static void RequestScene(string name) { pendingScene = name; }

		internal static void LoadSceneNow(string name)
		{
			pendingScene = null;
			if (!scenes.TryGetValue(name, out var build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (var r in Roots().ToList()) if (!r.dontDestroy) DestroyNow(r);
			Compact();
			currentScene = name;
			var before = new HashSet<Component>(components, ReferenceEqualityComparer.Instance);
			Hold();
			try
			{
				build();
				foreach (var c in components.ToList())
					if (!before.Contains(c) && !c.destroyed && c is MonoBehaviour && !IsStandInType(c.GetType()) && !c.go.tf.root.gameObject.assetRoot)
						AutoFill(c);
			}
			finally { Release(); }   // a builder's own exception goes to the caller (Host/test)
		}

		internal static void Quit()
		{
			foreach (var c in components.ToArray())
				if (c is MonoBehaviour && c.awoken && !c.destroyed) Send(c, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void Reset()
		{
			foreach (var g in objects.ToArray()) if (!g.destroyed && g.tf.parentTf == null) DestroyTreeQuiet(g);
			objects.Clear(); components.Clear(); coroutines.Clear(); pendingDestroy.Clear(); held.Clear();
			autoFilledPrefabs.Clear();
			holdDepth = 0; pendingScene = null; quitRequested = false; currentScene = ""; inFrame = false;
			errors.Clear();
			Time.Reset();
			fixedLeft = 0;
			UnityEngine.Input.Reset();
			UnityEngine.Random.Reset();
			PlayerPrefs.Unload();
			Resources.Reset();
			UnityEngine.EventSystems.EventSystem.current = null;
		}

		static void DestroyTreeQuiet(GameObject g)
		{
			g.destroyed = true;
			foreach (var c in g.components) c.destroyed = true;
			foreach (var ch in g.tf.children) DestroyTreeQuiet(ch.gameObject);
		}
	}
}
