/*
 * Packet in which every field is readonly and is set once, by the constructor, in parameter order.
 */
using UnityEngine;

internal sealed class NetworkPacket
{
    public readonly int size;
    public readonly int sequence;
    public readonly Vector3 position;
    public readonly Quaternion rotation;
    public readonly string text;
    public readonly int flags;
    public readonly Vector3 direction;

    public NetworkPacket(int size, int sequence, Vector3 position, Quaternion rotation, string text, int flags, Vector3 direction)
    {
        this.size = size;
        this.sequence = sequence;
        this.position = position;
        this.rotation = rotation;
        this.text = text;
        this.flags = flags;
        this.direction = direction;
    }
}
