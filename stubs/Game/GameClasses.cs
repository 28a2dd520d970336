// Stand-in for the game's own classes, not the game: only the members the mods use.
using System;
using ColossalFramework;
using ColossalFramework.Plugins;
using UnityEngine;

/// <summary>Looks at its target from a distance that the scroll wheel halves or doubles.</summary>
public class CameraController : MonoBehaviour
{
    public float m_minDistance = 40, m_maxDistance = 4000, m_currentDistance = 1000;
    public Vector3 m_targetPosition;
    public Vector2 m_currentAngle = new Vector2(90, 45);

    void Update()
    {
        m_currentDistance = Mathf.Clamp(m_currentDistance * Mathf.Pow(2, -Input.GetAxis("Mouse ScrollWheel")), m_minDistance, m_maxDistance);
        float yaw = m_currentAngle.x * Mathf.Deg2Rad, pitch = m_currentAngle.y * Mathf.Deg2Rad;
        transform.eulerAngles = new Vector3(m_currentAngle.y, m_currentAngle.x, 0);
        transform.position = new Vector3(m_targetPosition.x - Mathf.Sin(yaw) * Mathf.Cos(pitch) * m_currentDistance,
            m_targetPosition.y + Mathf.Sin(pitch) * m_currentDistance,
            m_targetPosition.z - Mathf.Cos(yaw) * Mathf.Cos(pitch) * m_currentDistance);
    }
}

public class OverlayEffect : MonoBehaviour { }

public class SimulationManager
{
    public const int SYNCHRONIZE_TIMEOUT = 1000;
}

public static class DebugOutputPanel
{
    /// <summary>
    /// Writes the type and text to standard output; the game shows the message in its in-game debug
    /// output panel instead.
    /// </summary>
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
