/*
 * Drives one heat gauge from weapon firing. Weapon nodes that pass a check on abtd get
 * OnWeaponFire subscribed to a fire event. The handler raises or lowers a value on the trigger
 * state and passes a flag to the gauge when firing starts or when the value falls to zero, unless
 * the stun node with id rws reports stunned. Each Tick, weapons whose abtc check passes drain the
 * gauge by their own rate and update a Fabric event parameter. Once the gauge is empty, they clear
 * their flag and dispatch their node id instead.
 */
using System;
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.ECS.Internal;
using Svelto.Ticker.Legacy;
using UnityEngine;

internal sealed class OverheatEngine : INodesEngine, ITickable, IQueryableNodeEngine
{
    /// <summary>
    /// Only one gauge is held; a later HeatGaugeNode replaces it, and Remove sets it to null, which
    /// leaves weapons and fire events off the gauge until another one is added.
    /// </summary>
    private HeatGauge _heatGauge;

    /// <summary>
    /// Tick and the fire handler both query this, so it must be assigned before either runs.
    /// </summary>
    public IEngineNodeDB nodesDB { private get; set; }

    Type[] INodesEngine.AcceptedNodes()
    {
        // Stun nodes are accepted only so UpdateHeatGauge can look them up by id; Add and Remove
        // ignore them.
        return new Type[] { typeof(WeaponNode), typeof(HeatGaugeNode), typeof(StunStatusNode) };
    }

    public void Add(INode node)
    {
        if (node is WeaponNode)
        {
            WeaponNode weaponNode = node as WeaponNode;
            // Only weapons passing this abtd check get the handler, whereas Remove unsubscribes
            // every weapon node without checking.
            if (weaponNode.abtd.__n9a6e45017cb77d38317c45f0())
            {
                weaponNode.abtc.__naae50197ae962e18aebbd5e7().subscribers += OnWeaponFire;
            }
        }
        else if (node is HeatGaugeNode)
        {
            _heatGauge = (node as HeatGaugeNode).agsi;
        }
    }

    private void OnWeaponFire(WeaponTriggerState triggerState, WeaponFireEvent fireEvent)
    {
        // rwr picks the direction: true adds rwt to the trigger state's value, sets its flag and
        // sends false to the gauge, while false subtracts rwt.
        if (fireEvent.rwr)
        {
            triggerState.__na104017a7ba5e6ebab7d554a(triggerState.__n1ee17263c970bbd773bcb60d() + fireEvent.rwt);
            triggerState.__na984a08f77b48a67ea86a361(true);
            UpdateHeatGauge(fireEvent.rws, false);
        }
        else
        {
            // Example: value 0.3 and rwt 0.5 give -0.2, which is clamped to 0, clears the flag and
            // sends true to the gauge; a value still above 0 leaves flag and gauge untouched.
            triggerState.__na104017a7ba5e6ebab7d554a(triggerState.__n1ee17263c970bbd773bcb60d() - fireEvent.rwt);
            if (triggerState.__n1ee17263c970bbd773bcb60d() <= 0f)
            {
                triggerState.__na104017a7ba5e6ebab7d554a(0f);
                triggerState.__na984a08f77b48a67ea86a361(false);
                UpdateHeatGauge(fireEvent.rws, true);
            }
        }
    }

    public void Remove(INode node)
    {
        if (node is WeaponNode)
        {
            WeaponNode weaponNode = node as WeaponNode;
            weaponNode.abtc.__naae50197ae962e18aebbd5e7().subscribers -= OnWeaponFire;
        }
        else if (node is HeatGaugeNode)
        {
            _heatGauge = null;
        }
    }

    /// <summary>
    /// Does nothing until a gauge is held; the drain below scales by Unity's Time.deltaTime, not by
    /// the deltaSec argument.
    /// </summary>
    public void Tick(float deltaSec)
    {
        if (_heatGauge == null)
        {
            return;
        }
        FasterReadOnlyListCast<INode, WeaponNode> weaponNodes = nodesDB.QueryNodes<WeaponNode>();
        for (int i = 0; i < weaponNodes.Count; i++)
        {
            WeaponNode weaponNode = weaponNodes[i];
            // Every weapon passing this check drains the shared gauge by its own rate, so two such
            // weapons drain it twice in one tick.
            if (weaponNode.abtc.__n5b1d3464aee73f01235f70b4())
            {
                if (_heatGauge.__nf688cbfb0447f93440dd1ee9() > 0f)
                {
                    // Example: gauge 1.0, rate 2 and deltaTime 0.016 leave 0.968; Math.Max stops
                    // at 0, and any weapon checked after that, in this tick or a later one, takes
                    // the else branch.
                    _heatGauge.__ne9c0cf7ab1cf2cedf7668964(Math.Max(0f, _heatGauge.__nf688cbfb0447f93440dd1ee9() - weaponNode.abtc.__n1ee17263c970bbd773bcb60d() * Time.deltaTime));
                    Fabric.EventManager.Instance.SetParameter(StringTable.GetString(175702810), StringTable.GetString(175702797), 1f - _heatGauge.__n763431974ea7a92494e1a79a(), (GameObject)null);
                }
                else
                {
                    // Copied to a local because Dispatch takes the id by ref; this repeats every
                    // tick for a weapon still passing the abtc check while the gauge stays at 0.
                    int nodeId = weaponNode.ID;
                    weaponNode.abtc.__na984a08f77b48a67ea86a361(false);
                    weaponNode.abtc.__n390e39f45765c4449d9dfbc1().Dispatch(ref nodeId);
                }
            }
        }
    }

    private void UpdateHeatGauge(int nodeId, bool value)
    {
        StunStatusNode stunNode;
        // A missing stun node for this id, or a stunned one, leaves the gauge untouched.
        if (_heatGauge != null && nodesDB.TryQueryNode<StunStatusNode>(nodeId, out stunNode) && !stunNode.ijr.stunned)
        {
            _heatGauge.__n5b2724059d38e0909627f80a(value);
        }
    }
}
