/*
 * Toggles the game's UI with F11 from Update, tracking the state in uiHidden. Hiding adds a
 * CameraHook to the CameraController's camera, disables that camera's OverlayEffect and turns off
 * the camera named UIView; showing undoes each of these steps. OnDestroy shows the UI again if it
 * is still hidden.
 */
using ICities;
using UnityEngine;

namespace HideUI
{
    class HideUI : MonoBehaviour
    {
        private bool uiHidden = false;
        void OnDestroy()
        {
            if (uiHidden)
            {
                Show();
            }
        }

        private void Hide()
        {
            var cc = FindObjectOfType<CameraController>();
            var cam = cc.gameObject.GetComponent<Camera>();
            cam.gameObject.AddComponent<CameraHook>();
            cam.GetComponent<OverlayEffect>().enabled = false;
            foreach (Camera camera in FindObjectsOfType<Camera>())
            {
                // Only the first camera named UIView is changed, because the return ends the
                // search there.
                if (camera.name == "UIView")
                {
                    camera.enabled = false;
                    return;
                }
            }
        }

        private void Show()
        {
            var cc = FindObjectOfType<CameraController>();
            var cam = cc.gameObject.GetComponent<Camera>();
            // The hook sits on the same object as the camera, so destroying it makes
            // CameraHook.OnDestroy restore the saved viewport.
            Destroy(cc.GetComponent<CameraHook>());
            cam.GetComponent<OverlayEffect>().enabled = true;
            foreach (Camera camera in FindObjectsOfType<Camera>())
            {
                if (camera.name == "UIView")
                {
                    camera.enabled = true;
                    return;
                }
            }
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.F11))
            {
                if (uiHidden)
                {
                    Show();
                    uiHidden = false;
                }
                else
                {
                    Hide();
                    uiHidden = true;
                }
            }
        }
    }
}
