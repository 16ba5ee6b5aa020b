/*
 * Sets the global water vertex displacement shader keywords to match this component's enabled
 * state, so any shader built with those keywords uses the matching variant.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    [RequireComponent (typeof (WaterBase))]
    public class Displace : MonoBehaviour
    {
        public void Awake()
        {
            // Awake applies the current state right away, so the keywords are set even when the
            // component starts disabled and OnEnable never runs.
            if (enabled)
            {
                OnEnable();
            }
            else
            {
                OnDisable();
            }
        }

        public void OnEnable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
        }

        public void OnDisable()
        {
            Shader.EnableKeyword("WATER_VERTEX_DISPLACEMENT_OFF");
            Shader.DisableKeyword("WATER_VERTEX_DISPLACEMENT_ON");
        }
    }
}
