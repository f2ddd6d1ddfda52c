/*
 * Path spacing modes: by length, fixed distance or percentage.
 */
namespace Spine {
	public enum SpacingMode {
		Length,
		Fixed,
		Percent
	}
}
