/*
 * Initialize reads its settings, attaches this behaviour to the same object as the scene's
 * CameraController, saves the controller's maximum distance and raises it to 16000; Deinitialize
 * restores that value, re-enables the controller and removes the behaviour. Update runs in two
 * modes. In orbiting mode it only watches for a scroll-in at the minimum distance. In first-person
 * mode it disables the controller and itself turns the shared transform with the mouse and moves
 * it with W, A, S and D, keeping it two units above the terrain unless floating is toggled on. The
 * two statics tie the static calls together, so Deinitialize does nothing unless Initialize ran.
 */
using ICities;
using UnityEngine;

namespace CameraTest24 {
	/// <summary>
	/// Raises the camera controller's maximum zoom-out, and at full zoom-in takes the camera as a
	/// first-person camera until the player scrolls out again.
	/// </summary>
	public class CameraTest24 : MonoBehaviour {
		const string ConfigFile = "CameraTest24.xml";
		const float MaxZoomOutDistance = 16000f;
		const float EyeHeight = 2f;
		const float WalkSpeed = 50f;

		static CameraTest24 instance;
		static float originalMaxDistance;

		Configuration config;
		CameraController controller;
		bool firstPerson;
		bool floating;

		public static void Initialize(LoadMode mode) {
			Configuration config = Configuration.Deserialize(ConfigFile);
			if (config == null) {
				// Missing or unreadable: a fresh file with the defaults, so the key can be edited.
				config = new Configuration();
				Configuration.Serialize(ConfigFile, config);
			}
			CameraController controller = FindObjectOfType<CameraController>();
			instance = controller.gameObject.AddComponent<CameraTest24>();
			instance.config = config;
			instance.controller = controller;
			originalMaxDistance = controller.m_maxDistance;
			controller.m_maxDistance = MaxZoomOutDistance;
		}

		public static void Deinitialize() {
			if (instance == null) {
				return;
			}
			instance.controller.m_maxDistance = originalMaxDistance;
			instance.controller.enabled = true;
			Destroy(instance);
			instance = null;
		}

		void Update() {
			float scroll = Input.GetAxis("Mouse ScrollWheel");
			if (!firstPerson) {
				// Scrolling in at the controller's minimum distance steps down to the ground.
				if (scroll > 0 && controller.m_currentDistance <= controller.m_minDistance) {
					firstPerson = true;
					floating = false;
					// Disabling the controller stops its own Update from putting the shared
					// transform back into orbit every frame.
					controller.enabled = false;
					Vector3 target = controller.m_targetPosition;
					transform.position = new Vector3(target.x, ModTerrainUtil.GetHeight(target.x, target.z) + EyeHeight, target.z);
					transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
				}
				return;
			}
			// Scrolling out re-enables the controller, which moves the camera back to its
			// unchanged target and distance, because walking never updates m_targetPosition.
			if (scroll < 0) {
				firstPerson = false;
				controller.enabled = true;
				return;
			}
			if (Input.GetKeyDown(config.toggleFloatingFPSHotkey)) {
				floating = !floating;
			}

			Vector3 angles = transform.eulerAngles;
			float yaw = angles.y + Input.GetAxis("Mouse X");
			// Pitch is read back from the transform and kept within 89 degrees of level, so the
			// view cannot flip over the vertical.
			float pitch = Mathf.Clamp(angles.x - Input.GetAxis("Mouse Y"), -89, 89);
			transform.eulerAngles = new Vector3(pitch, yaw, 0);

			float forward = (Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0);
			float right = (Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0);
			float step = WalkSpeed * Time.deltaTime, heading = yaw * Mathf.Deg2Rad;
			Vector3 position = transform.position;
			// At yaw 0, W moves along +z and D along +x; at yaw 90, W moves along +x. With a
			// 0.02-second frame a step is 1 unit.
			position.x += (Mathf.Sin(heading) * forward + Mathf.Cos(heading) * right) * step;
			position.z += (Mathf.Cos(heading) * forward - Mathf.Sin(heading) * right) * step;
			if (!floating) {
				position.y = ModTerrainUtil.GetHeight(position.x, position.z) + EyeHeight;
			}
			transform.position = position;
		}
	}
}
