// Stand-in for DOTween (DG.Tweening, the layout with ShortcutExtensions / 43 / 46): tweens, sequences and
// their callbacks, advanced each frame by a hidden runner object (Update, Time.deltaTime, so timeScale
// applies). Easing covers the eases the game names; a tween whose target was destroyed stops silently.
// The runner (TweenRunner) is shared with the LeanTween and iTween stand-ins.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	/// <summary>
	/// Only these eases exist here; DOTween defines many more, such as InQuad, OutBounce and
	/// OutElastic.
	/// </summary>
	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, OutQuad, InBack, OutBack }

	public enum LoopType { Restart, Yoyo }

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public enum PathType { Linear, CatmullRom }

	public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

	public static class DOTween
	{
		public static Sequence Sequence()
		{
			Sequence s = new Sequence();
			TweenRunner.Add(s);
			return s;
		}

		internal static float Evaluate(Ease ease, float t)
		{
			const float s = 1.70158f;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InSine: return 1f - MathF.Cos(t * MathF.PI / 2f);
				case Ease.OutSine: return MathF.Sin(t * MathF.PI / 2f);
				case Ease.InOutSine: return -0.5f * (MathF.Cos(MathF.PI * t) - 1f);
				case Ease.InBack: return t * t * ((s + 1f) * t - s);
				case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
				default: return -t * (t - 2f); // OutQuad, DOTween's default ease
			}
		}

		internal static void Call(TweenCallback callback)
		{
			if (callback == null)
				return;
			try
			{
				callback();
			}
			catch (Exception e)
			{
				Debug.LogError("DOTween: error inside a tween callback: " + e);
			}
		}
	}

	/// <summary>A tween or a sequence: timing, loops, delay, ease and callbacks.</summary>
	public abstract class Tween : IFrameTween
	{
		internal UnityEngine.Object target;
		internal bool hasTarget;
		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease;
		internal TweenCallback onComplete, onStepComplete;
		internal Sequence parent;
		internal bool killed, paused, started, completed;
		float elapsedDelay;
		internal float elapsed;
		int completedLoops;

		internal bool TargetGone { get { return hasTarget && target == null; } }

		bool IFrameTween.Step(float dt)
		{
			if (killed || parent != null)
				return false;
			if (TargetGone)
			{
				killed = true;
				return false;
			}
			if (paused)
				return true;
			if (elapsedDelay < delay)
			{
				elapsedDelay += dt;
				if (elapsedDelay < delay)
					return true;
				dt = elapsedDelay - delay;
			}
			Goto(elapsed + dt);
			return !completed && !killed;
		}

		/// <summary>Moves the tween to time t (from its start, delay excluded, loops included).</summary>
		internal void Goto(float t)
		{
			if (completed || killed)
				return;
			if (!started)
			{
				started = true;
				Startup();
			}
			bool finite = loops >= 0;
			float total = duration * loops;
			int done;
			float local;
			if (finite && t >= total)
			{
				t = total;
				done = loops;
				local = duration;
			}
			else if (duration <= 0f)
			{
				done = 1;
				local = 0f;
			}
			else
			{
				done = (int)(t / duration);
				local = t - done * duration;
				if (finite && done >= loops)
				{
					done = loops;
					local = duration;
				}
			}
			elapsed = t;
			while (completedLoops < done)
			{
				// Finish the loop that ended, then start the next one from its beginning.
				Apply(1f, completedLoops);
				completedLoops++;
				DOTween.Call(onStepComplete);
				if (killed)
					return;
				if (finite && completedLoops >= loops)
				{
					completed = true;
					DOTween.Call(onComplete);
					return;
				}
				NewLoop();
			}
			Apply(duration <= 0f ? 1f : local / duration, completedLoops);
		}

		internal void Rewind()
		{
			completed = false;
			elapsed = 0f;
			completedLoops = 0;
		}

		internal void DoKill(bool complete)
		{
			if (killed)
				return;
			if (complete && !completed && loops >= 0)
				Goto(duration * loops);
			killed = true;
		}

		internal virtual void Startup() { }
		internal virtual void NewLoop() { }
		/// <summary>Applies the state at fraction u (0..1, before easing) of loop number loop.</summary>
		internal abstract void Apply(float u, int loop);
	}

	/// <summary>A tween of one value of one target, kept as a Vector3 (a float is its x).</summary>
	public abstract class Tweener : Tween
	{
	}

	internal sealed class ValueTweener : Tweener
	{
		readonly Func<Vector3> getter;
		readonly Action<Vector3> setter;
		readonly int axes;
		internal Vector3 endValue;
		internal Func<Vector3, Func<float, Vector3>> curveMaker;
		Func<float, Vector3> curve;
		bool from;
		Vector3 fromStart;

		internal ValueTweener(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration, int axes = 7)
		{
			this.target = target;
			hasTarget = true;
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.axes = axes;
			ease = Ease.OutQuad;
			TweenRunner.Add(this);
		}

		/// <summary>From(): sends the target to the end value now and tweens back to where it was.</summary>
		internal void MakeFrom()
		{
			if (from || started || TargetGone)
				return;
			from = true;
			fromStart = getter();
			Set(endValue);
		}

		internal override void Startup()
		{
			if (TargetGone)
				return;
			Vector3 start = getter();
			if (from)
			{
				Vector3 a = endValue, b = fromStart;
				curve = u => Lerp(a, b, u);
			}
			else if (curveMaker != null)
				curve = curveMaker(start);
			else
			{
				Vector3 e = endValue;
				curve = u => Lerp(start, e, u);
			}
		}

		internal override void Apply(float u, int loop)
		{
			if (TargetGone || curve == null)
				return;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				u = 1f - u;
			Set(curve(DOTween.Evaluate(ease, u)));
		}

		void Set(Vector3 v)
		{
			if (axes != 7)
			{
				Vector3 cur = getter();
				if ((axes & 1) != 0) cur.x = v.x;
				if ((axes & 2) != 0) cur.y = v.y;
				if ((axes & 4) != 0) cur.z = v.z;
				v = cur;
			}
			setter(v);
		}

		internal static Vector3 Lerp(Vector3 a, Vector3 b, float u)
		{
			return new Vector3(a.x + (b.x - a.x) * u, a.y + (b.y - a.y) * u, a.z + (b.z - a.z) * u);
		}
	}

	public sealed class Sequence : Tween
	{
		sealed class Item
		{
			public float position;
			public Tween tween;
		}

		readonly List<Item> items = new List<Item>();
		float lastInsertTime;

		internal Sequence()
		{
			ease = Ease.Linear;
		}

		internal Sequence Insert(float atPosition, Tween t)
		{
			if (t == null || t.parent != null || started)
				return this;
			// A nested tween's delay becomes part of its place in the sequence.
			atPosition += t.delay;
			t.delay = 0f;
			if (t.loops < 0)
				t.loops = 1;
			t.parent = this;
			lastInsertTime = atPosition;
			float end = atPosition + t.duration * t.loops;
			if (end > duration)
				duration = end;
			items.Add(new Item { position = atPosition, tween = t });
			return this;
		}

		internal float Duration { get { return duration; } }
		internal float LastInsertTime { get { return lastInsertTime; } }

		internal override void Startup()
		{
			// Parts play in order of their place in the sequence (stable for equal places).
			List<Item> sorted = new List<Item>(items);
			items.Clear();
			for (int i = 0; i < sorted.Count; i++)
			{
				int at = items.Count;
				while (at > 0 && items[at - 1].position > sorted[i].position)
					at--;
				items.Insert(at, sorted[i]);
			}
		}

		internal override void NewLoop()
		{
			foreach (Item item in items)
				item.tween.Rewind();
		}

		internal override void Apply(float u, int loop)
		{
			float time = u >= 1f ? duration : duration * DOTween.Evaluate(ease, u);
			for (int i = 0; i < items.Count && !killed; i++)
			{
				Item item = items[i];
				if (time < item.position)
					continue;
				if (!item.tween.completed && !item.tween.killed)
				{
					if (item.tween.TargetGone)
						item.tween.killed = true; // skipped silently; the sequence goes on
					else
						// At the sequence's end every part ends too (whatever float rounding left over).
						item.tween.Goto(u >= 1f ? item.tween.duration * item.tween.loops : time - item.position);
				}
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			if (t != null)
				t.ease = ease;
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween
		{
			if (t != null && !t.started)
				t.delay = delay;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops) where T : Tween
		{
			if (t != null && !t.started)
				t.loops = loops == 0 ? 1 : loops;
			return t;
		}

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
		{
			if (t != null && !t.started)
			{
				t.loops = loops == 0 ? 1 : loops;
				t.loopType = loopType;
			}
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onComplete = action;
			return t;
		}

		public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			if (t != null) t.onStepComplete = action;
			return t;
		}

		public static T From<T>(this T t) where T : Tweener
		{
			ValueTweener v = t as ValueTweener;
			if (v != null)
				v.MakeFrom();
			return t;
		}

		public static Sequence Append(this Sequence s, Tween t)
		{
			return s.Insert(s.Duration, t);
		}

		public static Sequence Join(this Sequence s, Tween t)
		{
			return s.Insert(s.LastInsertTime, t);
		}
	}

	public static class ShortcutExtensions
	{
		/// <summary>
		/// snapping is ignored here and in the other move shortcuts; in DOTween, true rounds the
		/// tweened values to whole numbers.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new ValueTweener(target, () => target.position, v => target.position = v, endValue, duration);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new ValueTweener(target, () => target.position, v => target.position = v, new Vector3(endValue, 0f, 0f), duration, 1).AxisEnd(0);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new ValueTweener(target, () => target.position, v => target.position = v, new Vector3(0f, endValue, 0f), duration, 2).AxisEnd(1);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return new ValueTweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new ValueTweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(endValue, 0f, 0f), duration, 1).AxisEnd(0);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return new ValueTweener(target, () => target.localPosition, v => target.localPosition = v, new Vector3(0f, endValue, 0f), duration, 2).AxisEnd(1);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return new ValueTweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return new ValueTweener(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return new ValueTweener(target, () => target.localScale, v => target.localScale = v, new Vector3(0f, endValue, 0f), duration, 2).AxisEnd(1);
		}

		/// <summary>
		/// elasticity is ignored here; in DOTween it sets how far the scale swings back past its
		/// start while bouncing.
		/// </summary>
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
		{
			ValueTweener t = new ValueTweener(target, () => target.localScale, v => target.localScale = v, Vector3.zero, duration);
			t.ease = Ease.Linear;
			// Swings around the start scale, fading out, and ends where it began.
			t.curveMaker = start => u => ValueTweener.Lerp(start, start + punch, MathF.Sin(u * MathF.PI * Math.Max(1, vibrato)) * (1f - u));
			return t;
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, mode);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, mode);
		}

		static Tweener Rotate(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 endValue, float duration, RotateMode mode)
		{
			ValueTweener t = new ValueTweener(target, get, set, endValue, duration);
			t.curveMaker = start =>
			{
				Vector3 change;
				// WorldAxisAdd here adds to the Euler angles exactly like LocalAxisAdd; DOTween
				// instead rotates around the world axes.
				if (mode == RotateMode.WorldAxisAdd || mode == RotateMode.LocalAxisAdd)
					change = endValue;
				else
				{
					change = endValue - start;
					if (mode == RotateMode.Fast)
						change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
				}
				return u => start + change * u;
			};
			return t;
		}

		static float Shortest(float angle)
		{
			angle %= 360f;
			if (angle > 180f) angle -= 360f;
			if (angle < -180f) angle += 360f;
			return angle;
		}

		/// <summary>
		/// pathMode, resolution and gizmoColor are ignored here and in DOLocalPath; in DOTween they
		/// set how the path is oriented, how finely curved paths are subdivided, and the editor
		/// gizmo color.
		/// </summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			ValueTweener t = new ValueTweener(target, () => target.position, v => target.position = v, Vector3.zero, duration);
			t.curveMaker = start => PathCurve(start, path, pathType);
			return t;
		}

		public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			ValueTweener t = new ValueTweener(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration);
			t.curveMaker = start => PathCurve(start, path, pathType);
			return t;
		}

		/// <summary>The path from the start through the waypoints, at even speed (by chord length).</summary>
		static Func<float, Vector3> PathCurve(Vector3 start, Vector3[] path, PathType pathType)
		{
			List<Vector3> pts = new List<Vector3> { start };
			if (path != null)
				pts.AddRange(path);
			int n = pts.Count;
			if (n == 1)
				return u => start;
			float[] acc = new float[n];
			for (int i = 1; i < n; i++)
				acc[i] = acc[i - 1] + Vector3.Distance(pts[i - 1], pts[i]);
			float total = acc[n - 1];
			return u =>
			{
				if (u <= 0f) return pts[0];
				if (u >= 1f) return pts[n - 1];
				float d = u * total;
				int seg = 1;
				while (seg < n - 1 && acc[seg] < d)
					seg++;
				float len = acc[seg] - acc[seg - 1];
				float f = len > 0f ? (d - acc[seg - 1]) / len : 1f;
				Vector3 p1 = pts[seg - 1], p2 = pts[seg];
				if (pathType == PathType.Linear)
					return ValueTweener.Lerp(p1, p2, f);
				Vector3 p0 = seg >= 2 ? pts[seg - 2] : p1;
				Vector3 p3 = seg + 1 < n ? pts[seg + 1] : p2;
				return CatmullRom(p0, p1, p2, p3, f);
			};
		}

		static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			float t2 = t * t, t3 = t2 * t;
			return new Vector3(
				0.5f * (2f * p1.x + (p2.x - p0.x) * t + (2f * p0.x - 5f * p1.x + 4f * p2.x - p3.x) * t2 + (3f * p1.x - p0.x - 3f * p2.x + p3.x) * t3),
				0.5f * (2f * p1.y + (p2.y - p0.y) * t + (2f * p0.y - 5f * p1.y + 4f * p2.y - p3.y) * t2 + (3f * p1.y - p0.y - 3f * p2.y + p3.y) * t3),
				0.5f * (2f * p1.z + (p2.z - p0.z) * t + (2f * p0.z - 5f * p1.z + 4f * p2.z - p3.z) * t2 + (3f * p1.z - p0.z - 3f * p2.z + p3.z) * t3));
		}

		/// <summary>Kills the running tweens whose target is this component; returns how many.</summary>
		public static int DOKill(this Component target, bool complete = false)
		{
			int n = 0;
			foreach (Tween t in TweenRunner.Tweens())
				if (t.parent == null && t.hasTarget && ReferenceEquals(t.target, target) && !t.killed)
				{
					t.DoKill(complete);
					n++;
				}
			return n;
		}

		/// <summary>Pauses the running tweens whose target is this component; returns how many.</summary>
		public static int DOPause(this Component target)
		{
			int n = 0;
			foreach (Tween t in TweenRunner.Tweens())
				if (t.parent == null && t.hasTarget && ReferenceEquals(t.target, target) && !t.killed && !t.paused)
				{
					t.paused = true;
					n++;
				}
			return n;
		}
	}

	public static class ShortcutExtensions43
	{
		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return new ValueTweener(target, () => new Vector3(target.color.a, 0f, 0f), v =>
			{
				Color c = target.color;
				c.a = v.x;
				target.color = c;
			}, new Vector3(endValue, 0f, 0f), duration);
		}
	}

	public static class ShortcutExtensions46
	{
		public static Tweener DOFade(this UnityEngine.UI.Image target, float endValue, float duration)
		{
			return new ValueTweener(target, () => new Vector3(target.color.a, 0f, 0f), v =>
			{
				Color c = target.color;
				c.a = v.x;
				target.color = c;
			}, new Vector3(endValue, 0f, 0f), duration);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return new ValueTweener(target, () => new Vector3(target.alpha, 0f, 0f), v => target.alpha = v.x, new Vector3(endValue, 0f, 0f), duration);
		}
	}

	internal static class TweenerAxis
	{
		/// <summary>For one-axis tweens: the other axes of the end value follow the start value.</summary>
		internal static Tweener AxisEnd(this ValueTweener t, int axis)
		{
			Vector3 end = t.endValue;
			t.curveMaker = start =>
			{
				Vector3 e = start;
				if (axis == 0) e.x = end.x;
				else if (axis == 1) e.y = end.y;
				else e.z = end.z;
				return u => ValueTweener.Lerp(start, e, u);
			};
			return t;
		}
	}
}

namespace DG.Tweening
{
	/// <summary>Something the hidden runner advances each frame; Step returns false once it is done.</summary>
	internal interface IFrameTween
	{
		bool Step(float dt);
	}

	/// <summary>
	/// The hidden runner of the tween stand-ins (DOTween, LeanTween, iTween): made on first use, kept across
	/// scene loads; its Update advances every running tween by Time.deltaTime. Tweens made during a frame
	/// after the runner's Update start on the next frame.
	/// </summary>
	internal sealed class TweenRunner : MonoBehaviour
	{
		static TweenRunner instance;
		readonly List<IFrameTween> tweens = new List<IFrameTween>();

		static TweenRunner Instance
		{
			get
			{
				if (instance == null)
				{
					GameObject go = new GameObject("[Tweens]");
					UnityEngine.Object.DontDestroyOnLoad(go);
					instance = go.AddComponent<TweenRunner>();
				}
				return instance;
			}
		}

		internal static void Add(IFrameTween t)
		{
			Instance.tweens.Add(t);
		}

		internal static IEnumerable<Tween> Tweens()
		{
			if (instance == null)
				yield break;
			foreach (IFrameTween t in instance.tweens.ToArray())
			{
				Tween tw = t as Tween;
				if (tw != null)
					yield return tw;
			}
		}

		internal static IEnumerable<T> All<T>() where T : class
		{
			if (instance == null)
				yield break;
			foreach (IFrameTween t in instance.tweens.ToArray())
			{
				T x = t as T;
				if (x != null)
					yield return x;
			}
		}

		void Update()
		{
			float dt = Time.deltaTime;
			int count = tweens.Count;
			for (int i = 0; i < count && i < tweens.Count; i++)
			{
				bool running;
				try
				{
					running = tweens[i].Step(dt);
				}
				catch (Exception e)
				{
					Debug.LogError("Tween stopped by an error: " + e);
					running = false;
				}
				if (!running)
				{
					tweens.RemoveAt(i);
					i--;
					count--;
				}
			}
		}
	}
}
