// Small working replacement for the CnControls touch-input add-on, written from its calls in src/:
// buttons and axes, which the host (example/), standing in for the touch screen, presses and sets.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly Dictionary<string, int> releaseFrame = new Dictionary<string, int>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetButton(string buttonName)
        {
            return held.Contains(buttonName);
        }

        // True only in the frame after the release.
        public static bool GetButtonUp(string buttonName)
        {
            int frame;
            return releaseFrame.TryGetValue(buttonName, out frame) && frame == Time.frameCount;
        }

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static void PressButton(string buttonName)
        {
            held.Add(buttonName);
        }

        public static void ReleaseButton(string buttonName)
        {
            if (held.Remove(buttonName))
                releaseFrame[buttonName] = Time.frameCount + 1;
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }
    }
}
