/*
 * Keeps the attached camera's viewport at full screen while it exists, then puts back the viewport
 * it first saw once it is removed.
 */
using ICities;
using UnityEngine;

namespace HideUI
{
    class CameraHook : MonoBehaviour
    {
        private bool originalRectSet = false;
        private Rect originalRect;
        public bool uiHidden = false;

        void OnPreCull()
        {
            var cam = this.gameObject.GetComponent<Camera>();
            // The rect is saved only once, before the first override, so the rect restored later
            // is the one from before the hook.
            if (!originalRectSet)
            {
                this.originalRect = cam.rect;
                this.originalRectSet = true;
            }
            cam.rect = new Rect(0, 0, 1, 1);
        }

        void OnDestroy()
        {
            var cam = this.gameObject.GetComponent<Camera>();
            if (cam != null && originalRectSet)
            {
                cam.rect = this.originalRect;
            }
        }
    }
}
