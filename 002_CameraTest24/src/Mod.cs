/*
 * Supplies the name and description the game shows for this mod.
 */
using ICities;

namespace CameraTest24 {
	public class Mod : LoadingExtensionBase, IUserMod {
		public string Name => "Enhanced Zoom";
		public string Description => "Increases max zoom out level, adds FPS camera at max zoom in.";
	}
}
