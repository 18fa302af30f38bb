/*
 * Scrolls the material's waves each frame, in edit mode too, by writing "_WaveOffset" from
 * "WaveSpeed", "_WaveScale" and elapsed time.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        public WaterBasic()
        {
        }

        void Update()
        {
            var renderer = GetComponent<Renderer>();
            if (!renderer)
                return;

            var mat = renderer.sharedMaterial;
            if (!mat)
                return;

            var v = mat.GetVector("WaveSpeed");
            var scale = mat.GetFloat("_WaveScale");
            var t = (Time.time/20.0f);

            // Each component is speed times scale times time/20, wrapped into [0,1). For example,
            // at time 30 with scale 0.5 and speed 3: 3*0.75=2.25, giving 0.25.
            var offsetClamped = new Vector4(Mathf.Repeat(v.x * (t * scale),1.0f), Mathf.Repeat(v.y * (t * scale),1.0f), Mathf.Repeat(v.z * (t * scale),1.0f), Mathf.Repeat(v.w * (t * scale),1.0f));
            mat.SetVector("_WaveOffset", offsetClamped);
        }
    }
}
