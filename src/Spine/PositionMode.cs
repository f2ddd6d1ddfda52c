/*
 * How a path position is read: as a fixed distance or a percentage.
 */
namespace Spine {
	public enum PositionMode {
		Fixed,
		Percent
	}
}
