/*
 * Builds a HeatGaugeNode entity with the given HeatGauge as its only implementor.
 */
using Svelto.ECS;

internal sealed class HeatGaugeEntityDescriptor : EntityDescriptor
{
    public HeatGaugeEntityDescriptor(HeatGauge gauge)
        : base(new INodeBuilder[] { new NodeBuilder<HeatGaugeNode>() }, gauge)
    {
    }
}
