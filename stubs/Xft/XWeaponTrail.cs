// Stand-in for the Xft weapon trail component: only its enabled state is used.
using UnityEngine;

namespace Xft
{
    public class XWeaponTrail : MonoBehaviour
    {
    }
}
