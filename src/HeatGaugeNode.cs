/*
 * Svelto node that exposes a HeatGauge through its agsi field.
 */
using Svelto.ECS;

internal sealed class HeatGaugeNode : NodeWithID
{
    public HeatGauge agsi;
}
