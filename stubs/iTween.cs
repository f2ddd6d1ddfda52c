// Stand-in for iTween (global namespace): MoveTo(GameObject, Hashtable) with the keys the game passes
// (position, x/y/z, time or speed, delay, islocal, easetype - taken as linear - and oncomplete,
// oncompletetarget, oncompleteparams; keys in any letter case, as iTween reads them). Advanced each
// frame by the shared hidden tween runner while the object is active; the oncomplete message is sent
// to the target GameObject's scripts, as SendMessage does. A newer MoveTo on the same object replaces a running one
// (an identical one is dropped instead); a tween whose object was destroyed stops silently.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public static void MoveTo(GameObject target, Hashtable args)
	{
		if (target == null || args == null)
			return;
		Hashtable clean = new Hashtable();
		foreach (DictionaryEntry e in args)
			clean[e.Key.ToString().ToLowerInvariant()] = e.Value;
		DG.Tweening.TweenRunner.Add(new Move(target, clean));
	}

	static float GetFloat(Hashtable args, string key, float fallback)
	{
		object v = args[key];
		if (v == null)
			return fallback;
		return Convert.ToSingle(v);
	}

	sealed class Move : DG.Tweening.IFrameTween
	{
		readonly GameObject target;
		readonly Hashtable args;
		readonly bool isLocal;
		float delay;
		float time;
		float passed;
		bool running;
		bool disposed;
		Vector3 from, to;

		internal Move(GameObject target, Hashtable args)
		{
			this.target = target;
			this.args = args;
			isLocal = args["islocal"] is bool && (bool)args["islocal"];
			delay = GetFloat(args, "delay", 0f);
		}

		public bool Step(float dt)
		{
			if (disposed || target == null)
				return false;
			if (!target.activeInHierarchy)
				return true;
			if (!running)
			{
				delay -= dt;
				if (delay > 0f)
					return true;
				dt = -delay;
				if (!Begin())
					return false;
			}
			passed += dt;
			float u = time <= 0f || passed >= time ? 1f : passed / time;
			Set(new Vector3(from.x + (to.x - from.x) * u, from.y + (to.y - from.y) * u, from.z + (to.z - from.z) * u));
			if (u < 1f)
				return true;
			running = false;
			disposed = true;
			string message = args["oncomplete"] as string;
			if (!string.IsNullOrEmpty(message))
			{
				GameObject receiver = args["oncompletetarget"] as GameObject;
				if (receiver == null)
					receiver = target;
				foreach (MonoBehaviour c in receiver.GetComponents<MonoBehaviour>())
					StandIn.World.Send(c, message, args["oncompleteparams"]);
			}
			return false;
		}

		/// <summary>Starts the move: settles conflicts with running moves, then fixes start, end and time.</summary>
		bool Begin()
		{
			foreach (Move other in DG.Tweening.TweenRunner.All<Move>())
			{
				if (other == this || other.disposed || !other.running || other.target != target)
					continue;
				if (SameArgs(other.args))
				{
					disposed = true;
					return false;
				}
				other.disposed = true;
			}
			running = true;
			from = isLocal ? target.transform.localPosition : target.transform.position;
			to = from;
			object p = args["position"];
			if (p is Vector3)
				to = (Vector3)p;
			else if (p is Transform)
				to = isLocal ? ((Transform)p).localPosition : ((Transform)p).position;
			to.x = GetFloat(args, "x", to.x);
			to.y = GetFloat(args, "y", to.y);
			to.z = GetFloat(args, "z", to.z);
			if (args.ContainsKey("speed"))
			{
				float speed = GetFloat(args, "speed", 0f);
				time = speed > 0f ? Vector3.Distance(from, to) / speed : 0f;
			}
			else
				time = GetFloat(args, "time", 1f);
			return true;
		}

		bool SameArgs(Hashtable other)
		{
			if (other.Count != args.Count)
				return false;
			foreach (DictionaryEntry e in args)
				if (!other.ContainsKey(e.Key) || !Equals(other[e.Key], e.Value))
					return false;
			return true;
		}

		void Set(Vector3 v)
		{
			if (isLocal)
				target.transform.localPosition = v;
			else
				target.transform.position = v;
		}
	}
}
