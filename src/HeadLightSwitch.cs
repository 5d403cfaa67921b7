/*
 * Empty MonoBehaviour; attaching it adds a component that has no behaviour.
 */
using UnityEngine;

internal sealed class HeadLightSwitch : MonoBehaviour
{
}
