// Stand-in for spine-unity (Spine.Unity): SkeletonRenderer, SkeletonAnimation, SkeletonGraphic,
// BoneFollower, SkeletonDataAsset - only what src/Spine/Unity does not hold. Nothing is drawn; each
// component's own Update advances its AnimationState by Time.deltaTime. Initialize(true) makes a fresh
// AnimationState (the handlers added to the old one no longer fire), as the runtime does.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
	/// <summary>
	/// The exported skeleton data, which the game does not ship. Blank, every animation lasts a nominal
	/// second and keys no events; Host or a test may key an animation's length and named events here.
	/// </summary>
	public class SkeletonDataAsset : ScriptableObject
	{
		readonly Dictionary<string, KeyValuePair<float, List<KeyValuePair<float, string>>>> animations =
			new Dictionary<string, KeyValuePair<float, List<KeyValuePair<float, string>>>>();

		public void AddAnimation(string name, float duration, params (float time, string eventName)[] events)
		{
			List<KeyValuePair<float, string>> list = new List<KeyValuePair<float, string>>();
			foreach ((float time, string eventName) e in events)
				list.Add(new KeyValuePair<float, string>(e.time, e.eventName));
			animations[name] = new KeyValuePair<float, List<KeyValuePair<float, string>>>(duration, list);
		}

		internal void Find(string name, ref float duration, ref IList<KeyValuePair<float, string>> events)
		{
			KeyValuePair<float, List<KeyValuePair<float, string>>> a;
			if (name != null && animations.TryGetValue(name, out a))
			{
				duration = a.Key;
				events = a.Value;
			}
		}
	}

	public class SkeletonRenderer : MonoBehaviour
	{
		public SkeletonDataAsset skeletonDataAsset;
		[NonSerialized] public bool valid;
		[NonSerialized] protected Skeleton skeleton;

		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
		}

		public virtual void Initialize(bool overwrite)
		{
			if (valid && !overwrite)
				return;
			skeleton = new Skeleton();
			valid = true;
		}
	}

	public class SkeletonAnimation : SkeletonRenderer
	{
		[NonSerialized] public Spine.AnimationState state;
		[SerializeField] protected string _animationName;
		public bool loop;

		public SkeletonAnimation()
		{
			// Ready before Awake too, so that code reaching a component of an inactive object finds a state.
			Initialize(false);
		}

		public string AnimationName
		{
			get
			{
				TrackEntry entry = state == null ? null : state.GetCurrent(0);
				return entry == null ? null : entry.animationName;
			}
			set
			{
				if (_animationName == value)
					return;
				_animationName = value;
				if (string.IsNullOrEmpty(value))
					state.ClearTrack(0);
				else
					state.SetAnimation(0, value, loop);
			}
		}

		public override void Initialize(bool overwrite)
		{
			if (valid && !overwrite)
				return;
			base.Initialize(overwrite);
			state = new Spine.AnimationState(() => skeletonDataAsset, this);
			if (!string.IsNullOrEmpty(_animationName))
				state.SetAnimation(0, _animationName, loop);
		}

		void Awake()
		{
			// A copy made by Instantiate must not share the original's state.
			if (state == null || !ReferenceEquals(state.owner, this))
				valid = false;
			if (!valid)
				Initialize(false);
			else if (!string.IsNullOrEmpty(_animationName) && state.GetCurrent(0) == null)
				state.SetAnimation(0, _animationName, loop); // the starting animation, set after the state was made
		}

		void Update()
		{
			if (state != null)
				state.Update(Time.deltaTime);
		}
	}

	public class SkeletonGraphic : MaskableGraphic
	{
		public SkeletonDataAsset skeletonDataAsset;
		[NonSerialized] Spine.AnimationState state;
		[NonSerialized] Skeleton skeleton;

		public Spine.AnimationState AnimationState
		{
			get
			{
				Initialize(false);
				return state;
			}
		}

		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
			set { skeleton = value; }
		}

		public void Initialize(bool overwrite)
		{
			if (state != null && ReferenceEquals(state.owner, this) && !overwrite)
				return;
			skeleton = new Skeleton();
			state = new Spine.AnimationState(() => skeletonDataAsset, this);
		}

		void Update()
		{
			if (state != null && ReferenceEquals(state.owner, this))
				state.Update(Time.deltaTime);
		}
	}

	/// <summary>Keeps its object on a bone in the runtime; with no bones here it leaves the object where it is.</summary>
	public class BoneFollower : MonoBehaviour
	{
	}
}
