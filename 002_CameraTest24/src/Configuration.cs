/*
 * Holds the mod's hotkey setting and saves or loads it as XML with XmlSerializer. The empty hook
 * methods run just before saving and just after loading.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CameraTest24 {
    
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    public class Configuration {
		/// <summary>
		/// The default is Tab. XmlSerializer writes this public field as an element.
		/// </summary>
		public KeyCode toggleFloatingFPSHotkey = KeyCode.Tab;

		public void OnPreSerialize() {
			// noop
		}

		public void OnPostDeserialize() {
			// noop
		}

		public static void Serialize(string filename, Configuration config) {
			XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
			using (StreamWriter writer = new StreamWriter(filename)) {
				config.OnPreSerialize();
				serializer.Serialize(writer, config);
			}
		}

		public static Configuration Deserialize(string filename) {
			XmlSerializer serializer = new XmlSerializer(typeof(Configuration));
			try {
				using (StreamReader reader = new StreamReader(filename)) {
					Configuration conf = (Configuration)serializer.Deserialize(reader);
					conf.OnPostDeserialize();
					return conf;
				}
			} catch {
				// ignored
			}
			// Any failure, such as a missing file or bad XML, is swallowed here, so callers get
			// null and must handle it.
			return null;
		}
	}
}
