/*
 * Runs on the game's per-frame update hook. It makes sure a settings window component is attached
 * to the UI root object, then passes it the current simulation speed, or zero while paused so the
 * sun stops with the game.
 */
using ICities;
using ColossalFramework;
using UnityEngine;
using ColossalFramework.UI;

namespace MovingSun
{
    public class MovingSunMod_ThreadingExtensionBase : ThreadingExtensionBase
    {
        UIView uiView;
        MovingSunMod_GUI gui;
        public override void OnUpdate(float realTimeDelta, float simulationTimeDelta)
        {
            if (uiView == null)
            {
                uiView = UIView.FindObjectOfType<UIView>();
                gui = uiView.gameObject.GetComponent<MovingSunMod_GUI>();

            }
            if (gui == null)
            {
                gui = uiView.gameObject.AddComponent<MovingSunMod_GUI>();
            }

            if (this.managers.threading.simulationPaused == false)
            {
                gui.SetSpeedMultiplier(this.managers.threading.simulationSpeed);
            }
            else
            {
                gui.SetSpeedMultiplier(0);
            }
        }
    }
}
