// Stand-in for the game's own classes, not the game: only the members the mods use.
using System;
using ColossalFramework;
using ColossalFramework.Plugins;
using UnityEngine;

public class CameraController : MonoBehaviour { }

public class OverlayEffect : MonoBehaviour { }

public class SimulationManager
{
    public const int SYNCHRONIZE_TIMEOUT = 1000;
}

public static class DebugOutputPanel
{
    public static void AddMessage(PluginManager.MessageType type, string message)
    {
        Console.WriteLine(type + ": " + message);
    }
}

public struct TreeInstance
{
    public ushort m_flags;
    public int GrowState;
}

public class Array32<T>
{
    public T[] m_buffer;
    internal uint m_count;

    public Array32(uint size) { m_buffer = new T[size]; }

    public uint ItemCount() { return m_count; }
}

public class TreeManager : Singleton<TreeManager>
{
    public Array32<TreeInstance> m_trees = new Array32<TreeInstance>(16);
    public uint[] m_treeGrid = new uint[1];

    internal void CreateTree(uint tree, int growState)
    {
        m_trees.m_buffer[tree] = new TreeInstance { m_flags = 1, GrowState = growState };
        m_trees.m_count++;
    }

    public void ReleaseTree(uint tree)
    {
        if (m_trees.m_buffer[tree].m_flags == 0) return;
        m_trees.m_buffer[tree] = new TreeInstance();
        m_trees.m_count--;
    }
}

public class ToolBase : MonoBehaviour { }

public class TreeTool : ToolBase
{
    public enum Mode { Single, Brush }

    public Mode m_mode;
    public float m_brushSize = 1;
    public float m_strength = 1;
}

public class ToolController : MonoBehaviour
{
    public ToolBase CurrentTool { get; set; }
}

public static class ToolsModifierControl
{
    public static ToolController toolController { get { return UnityEngine.Object.FindObjectOfType<ToolController>(); } }
}

public static class Settings
{
    public const string mapEditorIncreaseBrushSize = "mapEditorIncreaseBrushSize";
    public const string mapEditorDecreaseBrushSize = "mapEditorDecreaseBrushSize";
    public const string gameSettingsFile = "gameSettings";
}
