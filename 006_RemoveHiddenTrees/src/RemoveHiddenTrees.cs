/*
 * Adds a Ctrl+D command that deletes hidden trees: Mod supplies the name and description, and
 * Remover checks the keys on each update. On the key press it locks the tree grid, releases every
 * in-use tree whose grow state is zero, and posts a warning giving the count before and after.
 */
using System.Threading;
using ColossalFramework;
using ColossalFramework.Plugins;
using ICities;
using UnityEngine;

namespace RemoveHiddenTrees
{
    public class Mod : IUserMod
    {
        public string Name
        {
            get { return "Hidden Tree Removal"; }
        }

        public string Description
        {
            get { return "Remove Hidden Trees with CTRL-D"; }
        }
    }

    public class Remover : ChirperExtensionBase
    {
        public override void OnUpdate()
        {
            if (Event.current.control && Input.GetKeyDown(KeyCode.D)) {
                TreeManager TM = Singleton<TreeManager>.instance;
                // Retries until the lock is taken, each try waiting up to SYNCHRONIZE_TIMEOUT.
                while (!Monitor.TryEnter(TM.m_treeGrid, SimulationManager.SYNCHRONIZE_TIMEOUT)) {
                }
                try {
                    TreeInstance[] treeBuffer = TM.m_trees.m_buffer;
                    // Counting before and after gives the number removed: 1000 before and 940
                    // after reports 60.
                    uint oldTreeItemCount = TM.m_trees.ItemCount();
                    // Walks the whole buffer, not ItemCount, since used slots can sit anywhere in
                    // it.
                    uint treeCount = (uint) treeBuffer.Length;
                    for (uint i = 0; i < treeCount; i++)
                    {
                        TreeInstance TI = treeBuffer[i];
                        // Nonzero flags mark a used slot, and grow state zero marks a hidden tree.
                        if (TI.m_flags != 0 && TI.GrowState == 0)
                        {
                            TM.ReleaseTree(i);
                        }
                    }
                    uint treeItemCount = TM.m_trees.ItemCount();
                    DebugOutputPanel.AddMessage(PluginManager.MessageType.Warning, string.Format("Removed {0} hidden trees, reducing the number of used trees from {1} to {2}", (oldTreeItemCount - treeItemCount), oldTreeItemCount, treeItemCount));
                }
                finally
                {
                    // Runs in finally so the lock is released even if a release throws.
                    Monitor.Exit(TM.m_treeGrid);
                }
            }
        }
    }
}
