// Stand-in for CnControls' DpadAxis: a d-pad button's axis multiplier (1 = drive, other = reverse for the truck UI).
using UnityEngine;

namespace CnControls
{
    public class DpadAxis : MonoBehaviour
    {
        public float AxisMultiplier = 1;
    }
}
