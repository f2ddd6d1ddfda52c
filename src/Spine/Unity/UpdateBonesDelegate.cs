/*
 * Callback type for bone update events, passed the component that raised them.
 */
using UnityEngine;

namespace Spine.Unity {
	public delegate void UpdateBonesDelegate(ISkeletonAnimation animatedSkeletonComponent);
}
