/*
 * Single-method contract for objects that are updated by calling Update.
 */
namespace Spine {
	public interface IUpdatable {
		void Update();
	}
}
