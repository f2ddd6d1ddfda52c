/*
 * Loader contract: Load fills an atlas page from a path; Unload releases a texture.
 */
namespace Spine {
	public interface TextureLoader {
		void Load (AtlasPage page, string path);

		void Unload (object texture);
	}
}
