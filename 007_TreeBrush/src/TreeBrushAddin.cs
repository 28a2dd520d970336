/*
 * Adds in-game tree brush controls. Each frame it checks whether the tree-placing tool is active,
 * and if so it lets the editor's brush-size keys switch that tool between single and brush modes
 * and resize the brush. The two key bindings are created on the first frame a tree tool is active
 * and reused after that. Of the threading hooks, only OnUpdate has a body.
 */
using ColossalFramework;
using ColossalFramework.Plugins;
using ICities;
using UnityEngine;

namespace TreeBrush
{
    public class TreeBrushAddin : IUserMod, IThreadingExtension
    {
        #region PublicProperties
        public string Description
        {
            get { return "Enable tree brush ingame"; }
        }

        public string Name
        {
            get { return "Tree brush"; }
        }
        #endregion

        #region ThreadingMethods
        public void OnAfterSimulationFrame()
        {
        }

        public void OnAfterSimulationTick()
        {
        }

        public void OnBeforeSimulationFrame()
        {
        }

        public void OnBeforeSimulationTick()
        {
        }

        public void OnCreated(IThreading threading)
        {
        }

        public void OnReleased()
        {
        }

        public void OnUpdate(float realTimeDelta, float simulationTimeDelta)
        {
            // The cast gives null for any other tool or for no tool, so the method returns before
            // touching the keys.
            TreeTool tool = ToolsModifierControl.toolController.CurrentTool as TreeTool;
            if (tool == null) return;

            // Both keys are built together, so checking one is enough. They read the map editor's
            // brush-size bindings, with keypad plus and minus as defaults.
            if (increaseKey == null)
            {
                increaseKey = new SavedInputKey(Settings.mapEditorIncreaseBrushSize, Settings.gameSettingsFile, KeyCode.KeypadPlus, false, false, false, true);
                decreaseKey = new SavedInputKey(Settings.mapEditorDecreaseBrushSize, Settings.gameSettingsFile, KeyCode.KeypadMinus, false, false, false, true);

            }

            if (Input.GetKeyDown(increaseKey.Key))
            {
                // If the tool is already brushing, each press adds 50 to the size. Otherwise the
                // first press switches to brush mode with size 32 and strength 500.
                if (tool.m_mode == TreeTool.Mode.Brush)
                {
                    tool.m_brushSize += 50f;
                }
                else
                {
                    tool.m_mode = TreeTool.Mode.Brush;
                    tool.m_strength = 500;
                    tool.m_brushSize = 32;
                }

            }

            if (Input.GetKeyDown(decreaseKey.Key))
            {
                tool.m_mode = TreeTool.Mode.Brush;
                tool.m_strength = 2000f;

                // Decrease always enters brush mode at strength 2000. For example, size 64 drops
                // to 14, which is below 32, so the tool falls back to single mode with size 32.
                tool.m_brushSize -= 50;

                if (tool.m_brushSize < 32)
                {
                    tool.m_mode = TreeTool.Mode.Single;
                    tool.m_brushSize = 32;
                }

            }
        }
        #endregion


        SavedInputKey increaseKey;
        SavedInputKey decreaseKey;

    }
}
