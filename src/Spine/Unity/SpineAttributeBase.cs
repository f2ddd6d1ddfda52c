/*
 * Property attributes whose subclasses share data field and prefix strings, both empty by default.
 */
using UnityEngine;

namespace Spine.Unity {
	public abstract class SpineAttributeBase : PropertyAttribute {
		public string dataField = string.Empty;
		public string startsWith = string.Empty;
	}

	public class SpineAtlasRegion : PropertyAttribute {}
}
