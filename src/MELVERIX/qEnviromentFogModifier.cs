/*
 * Overrides the scene's fog while the component is enabled. OnEnable saves the current
 * RenderSettings fog values and applies this component's values, always in linear mode, and
 * OnDisable writes the saved values back.
 */
using UnityEngine;

namespace MELVERIX
{
    public class QEnviromentFogModifier : MonoBehaviour
    {
        [SerializeField]
        public bool isEnabled;
        [SerializeField]
        public Color fogColor;
        [SerializeField]
        public float density;
        [SerializeField]
        public float start;
        [SerializeField]
        public float end;

        private bool oldIsEnabled;
        private Color oldFogColor;
        private float oldDensity;
        private float oldStart;
        private float oldEnd;
        private FogMode oldMode;

        private void OnEnable()
        {
            oldIsEnabled = RenderSettings.fog;
            oldFogColor = RenderSettings.fogColor;
            oldDensity = RenderSettings.fogDensity;
            oldStart = RenderSettings.fogStartDistance;
            oldEnd = RenderSettings.fogEndDistance;
            oldMode = RenderSettings.fogMode;
            RenderSettings.fog = isEnabled;
            RenderSettings.fogColor = fogColor;
            RenderSettings.fogDensity = density;
            RenderSettings.fogStartDistance = start;
            RenderSettings.fogEndDistance = end;
            // Forcing Linear mode means the start and end distances control the fog.
            RenderSettings.fogMode = FogMode.Linear;
        }

        // Reset the old settings to the setting before the cutscene started.
        private void OnDisable()
        {
            // Each instance restores the snapshot it took, so overlapping modifiers restore
            // correctly only when they are disabled in the reverse order of enabling.
            RenderSettings.fog = oldIsEnabled;
            RenderSettings.fogColor = oldFogColor;
            RenderSettings.fogDensity = oldDensity;
            RenderSettings.fogStartDistance = oldStart;
            RenderSettings.fogEndDistance = oldEnd;
            RenderSettings.fogMode = oldMode;
        }
    }
}
