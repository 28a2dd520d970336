/*
 * Calls CameraTest24's static setup when a level loads and its teardown before the level unloads.
 */
using ICities;

namespace CameraTest24 {
	public class ModLoad : LoadingExtensionBase {

        public CameraTest24 ct3;

		public override void OnLevelLoaded(LoadMode mode) {
			CameraTest24.Initialize(mode);
		}

		public override void OnLevelUnloading() {
			CameraTest24.Deinitialize();
		}
	}
}
