// Stand-in for the Spine runtime (spine-csharp, 3.0-3.4 era AnimationState events): AnimationState,
// TrackEntry, Event/EventData, Skeleton, AtlasPage, ExposedList<T> - only what src/Spine does not hold.
// There is no skeleton data: an animation plays for a nominal second (or the length a SkeletonDataAsset
// gives it), Complete fires at its end (each loop), End when it is replaced or cleared, and after Complete
// for a non-looping one. Events fire only where a SkeletonDataAsset keys them.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class EventData
	{
		// Public here: the game reads the lower-case field (e.Data.name) as well as Name.
		public string name;

		public EventData(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
	}

	public class Event
	{
		readonly EventData data;

		public Event(float time, EventData data)
		{
			Time = time;
			this.data = data;
		}

		public EventData Data { get { return data; } }
		public float Time { get; private set; }
	}

	public class Skeleton
	{
		/// <summary>Accepted for any name: there are no skins to look it up in, and nothing is drawn.</summary>
		public void SetSkin(string skinName)
		{
		}
	}

	public class AtlasPage
	{
	}

	public class ExposedList<T> : IEnumerable<T>
	{
		public T[] Items = new T[4];
		public int Count;

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return Items[i];
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class TrackEntry
	{
		internal readonly string animationName;
		internal readonly bool loop;
		internal readonly float duration;
		internal readonly IList<KeyValuePair<float, string>> events;
		internal float time;
		internal bool applied;

		internal TrackEntry(string animationName, bool loop, float duration, IList<KeyValuePair<float, string>> events)
		{
			this.animationName = animationName;
			this.loop = loop;
			this.duration = duration;
			this.events = events;
		}
	}

	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Spine.Event e);
		public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

		public event StartEndDelegate End;
		public event EventDelegate Event;
		public event CompleteDelegate Complete;

		internal readonly object owner;
		readonly Func<Spine.Unity.SkeletonDataAsset> data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();
		// While an End handler runs, entries it replaces on this state end quietly: a handler that sets a
		// new animation on the same state would otherwise be called again without end.
		int endDepth;

		/// <param name="data">the owner's skeleton data, read when an animation is set</param>
		internal AnimationState(Func<Spine.Unity.SkeletonDataAsset> data, object owner)
		{
			this.data = data;
			this.owner = owner;
		}

		internal TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			float duration = 1f;
			IList<KeyValuePair<float, string>> events = null;
			Spine.Unity.SkeletonDataAsset asset = data == null ? null : data();
			if (asset != null)
				asset.Find(animationName, ref duration, ref events);
			TrackEntry entry = new TrackEntry(animationName, loop, duration, events);
			while (tracks.Count <= trackIndex)
				tracks.Add(null);
			TrackEntry old = tracks[trackIndex];
			tracks[trackIndex] = entry;
			if (old != null)
				FireEnd(trackIndex);
			return entry;
		}

		public void ClearTracks()
		{
			for (int i = 0; i < tracks.Count; i++)
				ClearTrack(i);
			tracks.Clear();
		}

		internal void ClearTrack(int trackIndex)
		{
			if (trackIndex >= tracks.Count || tracks[trackIndex] == null)
				return;
			tracks[trackIndex] = null;
			FireEnd(trackIndex);
		}

		void FireEnd(int trackIndex)
		{
			if (endDepth > 0 || End == null)
				return;
			endDepth++;
			try
			{
				End(this, trackIndex);
			}
			finally
			{
				endDepth--;
			}
		}

		/// <summary>Advances every track by delta seconds, firing Event, Complete and End as they fall due.</summary>
		internal void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null)
					continue;
				float last = entry.applied ? entry.time : -1f;
				entry.applied = true;
				entry.time += delta;
				float now = entry.time;
				if (!entry.loop && now > entry.duration)
					now = entry.duration;
				if (entry.events != null && Event != null)
				{
					FireEvents(i, entry, last, now);
					if (tracks[i] != entry)
						continue;
				}
				if (entry.loop)
				{
					if (entry.duration <= 0f)
					{
						if (Complete != null)
							Complete(this, i, 1);
						continue;
					}
					int before = last < 0f ? 0 : (int)(last / entry.duration);
					int after = (int)(now / entry.duration);
					for (int n = before + 1; n <= after && tracks[i] == entry; n++)
						if (Complete != null)
							Complete(this, i, n);
				}
				else if (last < entry.duration && now >= entry.duration)
				{
					if (Complete != null)
						Complete(this, i, 1);
					if (i < tracks.Count && tracks[i] == entry)
						ClearTrack(i);
				}
			}
		}

		void FireEvents(int trackIndex, TrackEntry entry, float last, float now)
		{
			float d = entry.duration;
			int firstLoop = d > 0f && last > 0f ? (int)(last / d) : 0;
			int lastLoop = d > 0f && entry.loop ? (int)(now / d) : 0;
			for (int k = firstLoop; k <= lastLoop; k++)
				foreach (KeyValuePair<float, string> e in entry.events)
				{
					float at = k * d + e.Key;
					if (at > last && at <= now && tracks[trackIndex] == entry)
						Event(this, trackIndex, new Spine.Event(e.Key, new EventData(e.Value)));
				}
		}
	}
}
