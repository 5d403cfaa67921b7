/*
 * MonoBehaviour that exposes a settable player id through IPlayerTargetGameObjectComponent.
 */
using UnityEngine;

internal sealed class PlayerTargetImplementor : MonoBehaviour, IPlayerTargetGameObjectComponent
{
    public int playerId { get; set; }
}
