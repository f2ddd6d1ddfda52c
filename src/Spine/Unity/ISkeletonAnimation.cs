/*
 * Contract for components driving a Skeleton: three bone-update events, plus LateUpdate and the
 * skeleton itself.
 */
using UnityEngine;

namespace Spine.Unity {
	/// <summary>Interface for any component that is driven by Skeleton.</summary>
	public interface ISkeletonAnimation {
		event UpdateBonesDelegate UpdateLocal;
		event UpdateBonesDelegate UpdateWorld;
		event UpdateBonesDelegate UpdateComplete;
		void LateUpdate();
		Skeleton Skeleton { get; }
	}
}
