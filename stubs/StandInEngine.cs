// The stand-in engine's own API (namespace StandIn), used by Host and the tests only, never by the game:
// it does the Unity editor's part (scenes, frames, taps, inspection). The engine work itself is in World.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Engine
	{
		/// <summary>Host's scene builders; Application.LoadLevel(name) runs the one registered under name.</summary>
		public static void RegisterScene(string name, Action build) => World.scenes[name] = build;

		/// <summary>Destroys every root that is not DontDestroyOnLoad and builds the scene now
		/// (Awake deferred until the builder returns and serialized fields are filled).</summary>
		public static void LoadScene(string name) => World.LoadSceneNow(name);

		/// <summary>Runs n frames of 1/60 s (timeScale applies to Time.deltaTime/time).</summary>
		public static void RunFrames(int n = 1)
		{
			for (int i = 0; i < n; i++) World.RunFrame();
		}

		/// <summary>Destroys every object (DontDestroyOnLoad too, without messages); resets time, input, random,
		/// queues, the Resources cache and PlayerPrefs (reloaded from PLAYERPREFS_FILE on next use). Scenes stay registered.</summary>
		public static void Reset() => World.Reset();

		/// <summary>Name of the scene built last.</summary>
		public static string CurrentScene => World.currentScene;

		/// <summary>Set by Application.Quit().</summary>
		public static bool QuitRequested => World.quitRequested;

		/// <summary>Exceptions thrown by game code inside messages/coroutines/callbacks since the last Reset
		/// (Unity logs them and goes on; so does the stand-in).</summary>
		public static IReadOnlyList<string> Errors => World.errors;

		/// <summary>Ends the run: OnApplicationQuit on every script, then PlayerPrefs.Save().</summary>
		public static void Quit() => World.Quit();

		/// <summary>A blank placeholder prefab asset, registered under its name: Resources.Load of an absent prefab
		/// path whose last part (or whole path) is that name gives this prefab (the newest of that name).</summary>
		public static GameObject Prefab(string name)
		{
			var g = new GameObject(name, true, true);
			Resources.prefabs[name] = g;
			return g;
		}

		public static T Asset<T>(string name) where T : Object
		{
			var a = (T)Activator.CreateInstance(typeof(T), true);
			a.name = name;
			return a;
		}

		public static T[] Assets<T>(string prefix, int count) where T : Object =>
			Enumerable.Range(0, count).Select(i => Asset<T>(prefix + i)).ToArray();

		public static GameObject[] Placeholders(string prefix, int count, Transform parent = null) =>
			Enumerable.Range(0, count).Select(i => World.NewPlaceholder(prefix + i, parent)).ToArray();

		public static void Mouse(float x, float y, bool held) => UnityEngine.Input.SetMouse(x, y, held);

		public static void Key(KeyCode key) => UnityEngine.Input.PressKey(key);

		public static GameObject FindPath(string path) => World.FindPath(path, false);

		internal static string PathOf(GameObject g)
		{
			var parts = new List<string>();
			for (var t = g.transform; t != null; t = t.parentTf)
			{
				// a same-named sibling after the first gets "#N", N counted from 1 (FindPath reads it back)
				int k = (t.parentTf == null ? World.Roots().Select(r => r.tf) : t.parentTf.children).Where(s => !s.destroyed && s.gameObject.name == t.gameObject.name).ToList().IndexOf(t);
				parts.Add(k > 0 ? t.gameObject.name + "#" + (k + 1) : t.gameObject.name);
			}
			parts.Reverse();
			return string.Join("/", parts);
		}

		/// <summary>One line per active object under path (all scene roots when null): its path, then its text
		/// in quotes, [Button] for an enabled Button, [sprite NAME] for the sprite an enabled Image or SpriteRenderer
		/// shows, and "@x,y" the screen point of each enabled collider.</summary>
		public static string Dump(string path = null)
		{
			IEnumerable<GameObject> roots;
			if (path == null) roots = World.Roots().Where(r => r.activeInHierarchy);
			else
			{
				var g = FindPath(path);
				if (g == null || !g.activeInHierarchy) return "";
				roots = new[] { g };
			}
			var sb = new StringBuilder();
			var cam = Camera.main;
			foreach (var r in roots)
				foreach (var g in World.Subtree(r, false))
				{
					sb.Append(PathOf(g));
					foreach (var c in g.components)
					{
						if (c.destroyed) continue;
						string text = TextOf(c);
						if (text != null) sb.Append(" \"").Append(text.Replace("\n", "\\n")).Append('"');
						else if (c is UnityEngine.UI.Button b && b.enabled) sb.Append(" [Button]");
						else if (SpriteOf(c) is Sprite sp && sp != null) sb.Append(" [sprite ").Append(sp.name).Append(']');
						else if (c is Collider2D col && col.enabled && cam != null)
						{
							var p = cam.WorldToScreenPoint(col.Center);
							sb.Append(" @").Append(Math.Round(p.x).ToString(CultureInfo.InvariantCulture)).Append(',').Append(Math.Round(p.y).ToString(CultureInfo.InvariantCulture));
						}
					}
					sb.Append('\n');
				}
			return sb.ToString();
		}

		// The text a stand-in text component shows (UI Text, TextMesh, TextMeshPro...): its public string `text`.
		static string TextOf(Component c)
		{
			if (!World.IsStandInType(c.GetType()) || c is UnityEngine.UI.InputField) return null;
			var p = c.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance);
			if (p == null || p.PropertyType != typeof(string) || p.GetIndexParameters().Length != 0) return null;
			return (string)p.GetValue(c) ?? "";
		}

		// The sprite an enabled Image or SpriteRenderer shows; null when none.
		static Sprite SpriteOf(Component c)
		{
			return c is UnityEngine.UI.Image im && im.enabled ? im.sprite : c is SpriteRenderer sr && sr.enabled ? sr.sprite : null;
		}

		/// <summary>Invokes onClick of the enabled, interactable Button on the active object at path.</summary>
		public static bool Click(string path)
		{
			var g = FindPath(path);
			if (g == null || !g.activeInHierarchy) return false;
			var b = World.Existing(g, typeof(UnityEngine.UI.Button)) as UnityEngine.UI.Button;
			if (b == null || !b.enabled || !b.interactable) return false;
			try { b.onClick.Invoke(); }
			catch (Exception e) { World.ReportException(e); }
			return true;
		}

		/// <summary>Sets the text of the enabled, interactable InputField on the active object at path, as typing does.</summary>
		public static bool Type(string path, string text)
		{
			var g = FindPath(path);
			if (g == null || !g.activeInHierarchy || !(World.Existing(g, typeof(UnityEngine.UI.InputField)) is UnityEngine.UI.InputField f) || !f.enabled || !f.interactable) return false;
			f.text = text;
			return true;
		}

		/// <summary>Invokes the public method on the first component (game scripts before stand-in components) of the object at path that has one taking no
		/// argument (arg null) or one int/bool/float/enum/string argument parsed from arg. Returns the result as text
		/// ("" for void); null when there is no such object or method. Exceptions of the method propagate.</summary>
		public static string Call(string path, string method, string arg = null)
		{
			var g = FindPath(path);
			if (g == null) return null;
			// the game's scripts first, then the stand-in components
			foreach (var c in g.components.Where(x => !World.IsStandInType(x.GetType())).Concat(g.components.Where(x => World.IsStandInType(x.GetType()))).ToArray())
			{
				if (c.destroyed) continue;
				foreach (var m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).Where(m => m.Name == method))
				{
					var ps = m.GetParameters();
					object[] args;
					if (arg == null) { if (ps.Length != 0) continue; args = new object[0]; }
					else
					{
						if (ps.Length != 1 || !TryParse(arg, ps[0].ParameterType, out var v)) continue;
						args = new[] { v };
					}
					object r;
					try { r = m.Invoke(c, args); }
					catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); throw; }
					return r == null ? "" : Convert.ToString(r, CultureInfo.InvariantCulture);
				}
			}
			return null;
		}

		static bool TryParse(string s, Type t, out object v)
		{
			v = null;
			var ci = CultureInfo.InvariantCulture;
			if (t == typeof(string)) { v = s; return true; }
			if (t == typeof(int) && int.TryParse(s, NumberStyles.Integer, ci, out var i)) { v = i; return true; }
			if (t == typeof(bool) && bool.TryParse(s, out var b)) { v = b; return true; }
			if (t == typeof(float) && float.TryParse(s, NumberStyles.Float, ci, out var f)) { v = f; return true; }
			if (t.IsEnum)
			{
				if (Enum.TryParse(t, s, false, out var e)) { v = e; return true; }
			}
			return false;
		}
	}
}
