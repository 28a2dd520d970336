/*
 * Keeps the game's terrain interface in a static field so height can be sampled at any x, z
 * position.
 */
using ICities;
using UnityEngine;

namespace CameraTest24
{
	public class ModTerrainUtil : TerrainExtensionBase
	{
		public static float GetHeight(float x, float z){
			// Returns zero until OnCreated has stored the terrain.
			if (terrain == null) {
				return 0.0f;
			}
			return terrain.SampleTerrainHeight(x,z);
		}

		private static ITerrain terrain = null;

		public override void OnCreated(ITerrain _terrain)
        {
            terrain = _terrain;
        }
    }
}
