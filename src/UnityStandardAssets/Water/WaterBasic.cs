/*
 * Scrolls the water texture by writing a wrapped offset to the material each frame, in edit mode
 * as well as in play.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        // Update is called once per frame
        void Update()
        {
            var wr = GetComponent<Renderer>();
            if (!wr)
            {
                return;
            }

            Material mat = wr.sharedMaterial;
            if (!mat)
            {
                return;
            }

            var v = mat.GetVector("WaveSpeed");
            var scale = mat.GetFloat("_WaveScale");
            var t = (Time.time/20);

            // Each WaveSpeed component is multiplied by time/20 and by _WaveScale; for example,
            // speed 1 and scale 0.5 at time 40 gives 1.
            var waveSpeed = new Vector4(v.x*(t*scale), v.y*(t*scale), v.z*(t*scale), v.w*(t*scale));

            // Mathf.Repeat wraps each value into [0,1), so 1.25 becomes 0.25 and the offset stays
            // small however long the game runs.
            var offset = new Vector4(Mathf.Repeat(waveSpeed.x, 1), Mathf.Repeat(waveSpeed.y, 1), Mathf.Repeat(waveSpeed.z, 1), Mathf.Repeat(waveSpeed.w, 1));

            mat.SetVector("_WaveOffset", offset);
        }
    }
}
