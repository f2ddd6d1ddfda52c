/*
 * Contract exposing a component's Skeleton and its SkeletonDataAsset as read-only properties.
 */
using UnityEngine;

namespace Spine.Unity {
	/// <summary>
	/// Interface for any component that has a spine.Skeleton and a SkeletonDataAsset.
	/// </summary>
	public interface ISkeletonComponent {
		SkeletonDataAsset SkeletonDataAsset { get; }
		Skeleton Skeleton { get; }
	}
}
