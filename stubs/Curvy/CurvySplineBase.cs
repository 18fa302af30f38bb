// Stand-in for the Curvy spline package: a polyline through the child control points (their local positions and ups, in order).
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public enum CurvyClamping { Clamp, Loop, PingPong }

    public enum CurvyUpdateMethod { Update, LateUpdate, FixedUpdate }

    public class CurvySplineBase : MonoBehaviour
    {
        /// <summary>
        /// Counts control points only; Curvy's own flag reports whether the spline has finished
        /// building.
        /// </summary>
        public bool IsInitialized { get { return transform.childCount >= 2; } }

        float Length
        {
            get
            {
                float length = 0;
                for (int i = 1; i < transform.childCount; i++)
                    length += Vector3.Distance(transform.GetChild(i - 1).localPosition, transform.GetChild(i).localPosition);
                return length;
            }
        }

        // Finds the segment at fraction tf of the length: its start point, its end point and the fraction along it.
        void Locate(float tf, out Transform a, out Transform b, out float f)
        {
            float left = Mathf.Clamp01(tf) * Length;
            a = b = transform.childCount > 0 ? transform.GetChild(0) : transform;
            f = 0;
            for (int i = 1; i < transform.childCount; i++)
            {
                a = transform.GetChild(i - 1);
                b = transform.GetChild(i);
                float d = Vector3.Distance(a.localPosition, b.localPosition);
                if (left <= d || i == transform.childCount - 1)
                {
                    f = d > 0 ? Mathf.Clamp01(left / d) : 1;
                    return;
                }
                left -= d;
            }
        }

        /// <summary>
        /// Points here lie on straight segments between control points, while Curvy fits a smooth
        /// curve through them unless the spline is set to linear interpolation.
        /// </summary>
        public Vector3 Interpolate(float tf)
        {
            Transform a, b;
            float f;
            Locate(tf, out a, out b, out f);
            return Vector3.Lerp(a.localPosition, b.localPosition, f);
        }

        public Vector3 GetTangent(float tf, Vector3 position)
        {
            Transform a, b;
            float f;
            Locate(tf, out a, out b, out f);
            return (b.localPosition - a.localPosition).normalized;
        }

        // The up of the control points around tf (their local rotation's up), blended as Interpolate blends the position.
        public Vector3 GetOrientationUpFast(float tf)
        {
            Transform a, b;
            float f;
            Locate(tf, out a, out b, out f);
            return Vector3.Lerp(a.localRotation * Vector3.up, b.localRotation * Vector3.up, f).normalized;
        }

        public Vector3 MoveFast(ref float tf, ref int direction, float fDistance, CurvyClamping clamping)
        {
            float length = Length;
            if (length > 0)
                tf += direction * fDistance / length;
            switch (clamping)
            {
                case CurvyClamping.Loop:
                    tf = Mathf.Repeat(tf, 1);
                    break;
                case CurvyClamping.PingPong:
                    if (tf > 1)
                    {
                        tf = 2 - tf;
                        direction = -direction;
                    }
                    else if (tf < 0)
                    {
                        tf = -tf;
                        direction = -direction;
                    }
                    break;
                default:
                    tf = Mathf.Clamp01(tf);
                    break;
            }
            return Interpolate(tf);
        }
    }
}
