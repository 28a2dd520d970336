/*
 * Attaches HideUI to the camera controller's object when a level loads, and destroys it on
 * unloading, which brings back a hidden UI.
 */
using ICities;
using UnityEngine;

namespace HideUI
{
    public class ModLoad : LoadingExtensionBase
    {
        private HideUI hideUI;

        public override void OnLevelLoaded(LoadMode mode)
        {
            var cc = Object.FindObjectOfType<CameraController>();
            hideUI = cc.gameObject.AddComponent<HideUI>();
        }

        public override void OnLevelUnloading()
        {
            Object.Destroy(hideUI);
        }
    }
}
