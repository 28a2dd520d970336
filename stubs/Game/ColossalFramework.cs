// Stand-in for the game's framework library, not the real one: only the members the mods use.
using UnityEngine;

namespace ColossalFramework
{
    /// <summary>The live instance of a manager found among the scene's objects.</summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T instance { get { return FindObjectOfType<T>(); } }
    }

    /// <summary>A rebindable key; here it is always the key it was made with.</summary>
    public class SavedInputKey
    {
        public SavedInputKey(string name, string fileName, KeyCode key, bool control, bool shift, bool alt, bool autoUpdate)
        {
            Key = key;
        }

        public KeyCode Key { get; private set; }
    }
}

namespace ColossalFramework.UI
{
    public class UIView : MonoBehaviour { }
}

namespace ColossalFramework.Plugins
{
    public class PluginManager
    {
        public enum MessageType { Error, Warning, Message }
    }
}
