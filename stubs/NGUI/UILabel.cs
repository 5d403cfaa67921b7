// Stand-in for NGUI's UILabel component: only its enabled state is used.
using UnityEngine;

public class UILabel : MonoBehaviour
{
}
