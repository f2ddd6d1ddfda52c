/*
 * Contract for components exposing the Spine AnimationState they manage, read-only.
 */
using Spine.Unity;
using UnityEngine;

namespace Spine.Unity {
	/// <summary>
	/// Interface for any Unity Component that has a spine.AnimationState that it manages.
	/// </summary>
	public interface IAnimationStateComponent {
		AnimationState AnimationState { get; }
	}
}
