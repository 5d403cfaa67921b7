/*
 * Runs hover physics for machines. Each spawn node starts a coroutine on the physics scheduler
 * that owns a HoverContext. Hover nodes, added under their groupID, make up the force-point list
 * that the coroutine reads, fetched by the spawn node's ID. On each pass the context refreshes
 * per-machine values from the rigidbody and blade settings. Each point then raycasts down and gets
 * a lift force, and the machine as a whole gets height control, thrust, velocity dampening, yaw
 * torque and spin braking. Blade settings arrive from an inventory request sent on injection, so
 * that answer must land before the first spawn node is added.
 */
using System.Collections;
using System.Collections.Generic;
using Simulation;
using Simulation.Hardware;
using Simulation.Hardware.Movement.Hovers;
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using UnityEngine;

sealed class HoverEngine : MultiNodesEngine<HoverNode, HoverSpawnNode>, IQueryableNodeEngine, IGroupedStructNodesEngine<HoverNode>, IActivableNodeEngine<HoverNode>, IInitialize
{
    /// <summary>
    /// Filled only by the inventory answer in OnDependenciesInjected; it stays null until then, or
    /// if the HoverBlade entry is not a HoverBladeItem, and HoverContext's constructor calls
    /// methods on it.
    /// </summary>
    HoverBladeItem bladeInfo;
    IEngineNodeDB engineNodesDB;
    /// <summary>
    /// Created in CreateStructNodes, which must run before any Add, Enable or Disable, since all of
    /// them go through it.
    /// </summary>
    StructGroupNodes<HoverNode> groupedNode;
    /// <summary>
    /// Maps spawn node ID to its running routine; Dictionary.Add throws on a repeated ID and the
    /// indexer in Remove throws for an ID that was never added.
    /// </summary>
    readonly Dictionary<int, ITaskRoutine> groupData;

    public HoverEngine()
    {
        groupData = new Dictionary<int, ITaskRoutine>();
    }

    [Inject]
    internal InputService PlayerInput { private get; set; }

    [Inject]
    internal IServiceRequestFactory RequestFactory { private get; set; }

    public IEngineNodeDB nodesDB
    {
        set { engineNodesDB = value; }
    }

    public IEngineNodeDB GetNodesDB()
    {
        return engineNodesDB;
    }

    public void OnDependenciesInjected()
    {
        // The answer callback runs whenever the request completes, not necessarily before this
        // method returns.
        ItemsRequest request = RequestFactory.Create<ItemsRequest>();
        request.SetAnswer(new ServiceAnswer<ItemsAnswer>(_ =>
        {
            var inventory = _.GetInventory();
            // The `as` cast yields null rather than throwing when the inventory entry has another
            // type.
            bladeInfo = inventory[ItemCategory.HoverBlade] as HoverBladeItem;
        })).Execute();
    }

    protected override void Add(HoverSpawnNode node)
    {
        // One routine per spawn node, so each machine steps its hovers independently of the
        // others.
        var taskRoutine = TaskRunner.Instance.AllocateNewTaskRoutine();
        // The secondary axis is used when camera controls are off, or when the owner is not the
        // local player.
        bool usesSecondaryAxis = !PlayerInput.UsesCameraControls() || !node.ownerComponent.IsLocalPlayer();
        // The context copies blade values once here; later blade changes do not reach a running
        // routine.
        var runtimeContext = new HoverContext(node, bladeInfo, usesSecondaryAxis, groupedNode.GetList(node.ID));
        // The step math uses Time.fixedDeltaTime, so the enumerator is meant to advance once per
        // physics step on this scheduler.
        taskRoutine.SetEnumerator(PhysicStep(runtimeContext)).SetScheduler(StandardSchedulers.physicScheduler);
        taskRoutine.Start();

        // Stored after Start, so a duplicate ID throws here while the new routine is already
        // running.
        groupData.Add(node.ID, taskRoutine);
    }

    protected override void Remove(HoverSpawnNode node)
    {
        // Stopping before removal ends the coroutine, which otherwise loops forever.
        ITaskRoutine taskRoutine = groupData[node.ID];
        taskRoutine.Stop();
        groupData.Remove(node.ID);
    }

    protected override void Add(HoverNode node)
    {
        groupedNode.Add(node.groupID, node);
    }

    /// <summary>
    /// Hover nodes leave their group list only through Disable; this overload leaves the list
    /// untouched.
    /// </summary>
    protected override void Remove(HoverNode node)
    {
    }

    public void Enable(INode node)
    {
        // Re-enabling puts the node back into its group list, and RefreshState notices the changed
        // count on the next step.
        Add((HoverNode)node);
    }

    public void Disable(INode node)
    {
        var hover = (HoverNode)node;
        // Removing from the group list shrinks the list the coroutine reads, which triggers a
        // re-collection in RefreshState.
        groupedNode.Remove(hover.groupID, hover);
    }

    public void CreateStructNodes(Svelto.ECS.Internal.SharedGroupedStructNodesLists sharedGroupedStructNodesLists)
    {
        groupedNode = new StructGroupNodes<HoverNode>(sharedGroupedStructNodesLists);
    }

    /// <summary>
    /// Never ends on its own; only Stop from Remove halts it. While functionals are off or the
    /// machine is stunned, no force is applied on that step. The context is a local struct held by
    /// the iterator and passed by ref, so writes from AccumulateThrust, SetHeight and SetSettled
    /// persist across steps; passing it by value would lose them.
    /// </summary>
    IEnumerator PhysicStep(HoverContext runtimeContext)
    {
        while (true)
        {
            if (runtimeContext.FunctionalComponent.functionalsEnabled && runtimeContext.StunComponent.stunned == false)
            {
                FasterList<HoverNode> infoNodes = runtimeContext.Nodes;
                //stoze it's not destroyed on the fly
                int groupSize = infoNodes.Count;

                // Must precede the loop: it resets yaw strength, thrust level and previous
                // distance to zero, and UpdateHovers then sums into them.
                runtimeContext.RefreshState();

                for (int i = 0; i < groupSize; i++)
                {
                    var hoverInfo = infoNodes[i];

                    // UpdateHovers writes distanceToGround, which AddHoverForces reads right
                    // after, so the two calls must stay in this order.
                    UpdateHovers(ref hoverInfo, ref runtimeContext);
                    AddHoverForces(ref runtimeContext, ref hoverInfo);
                }

                // With no nodes, RefreshState set scale to 0 and returned before setting input or
                // axes, so the machine-wide forces are skipped.
                if (groupSize > 0)
                {
                    UpdateHeight(ref runtimeContext);
                    AddMovementForces(ref runtimeContext);
                    AddVelocityDampening(ref runtimeContext);
                    AddRotationDampening(ref runtimeContext);
                    AddRotationForces(ref runtimeContext);
                }
            }

            yield return null;
        }
    }

    void UpdateHovers(ref HoverNode hoverInfo, ref HoverContext context)
    {
        IHoverInfoComponent hoverInfoComponent = hoverInfo.hover;

        Transform hoverTransform = hoverInfo.hover.forcePointTransform;

        RaycastHit raycastHit;
        // The origin is lowered by how far this point started above the lowest point, so all rays
        // start at the lowest point's initial height. For example, a point that began 0.5 above
        // the lowest casts from 0.5 below its force point. The ray reaches twice the ground range.
        bool didHit = Physics.Raycast(
            hoverTransform.position + Vector3.down * (hoverInfoComponent.initialYPos - context.LowestInitialY()),
            Vector3.down,
            out raycastHit,
            context.GroundRange() * 2,
            PhysicsLayers.hover);

        // A miss stores float.MaxValue, which drives validGroundScalar to 0 and makes the averaged
        // previous distance huge.
        hoverInfoComponent.distanceToGround = didHit ? raycastHit.distance : float.MaxValue;
        hoverInfoComponent.raycastHit = raycastHit;
        var maxDistance = context.GroundRange();

        // Equals 1 at or below the ground range, 0 at twice it or beyond, and is linear in
        // between. With a ground range of 2 and a distance of 3, InverseLerp gives 0.5, so the
        // scalar is 0.5.
        hoverInfoComponent.validGroundScalar = 1 - Mathf.InverseLerp(maxDistance, maxDistance * 2, hoverInfoComponent.distanceToGround);

        context.AccumulateThrust(hoverInfoComponent.validGroundScalar, hoverInfoComponent.distanceToGround);
    }

    void UpdateHeight(ref HoverContext runtimeContext)
    {
        // The y component is the height input and must exceed the 0.1 dead zone. Height only
        // changes while the mean ground distance from this step is within the ground range.
        Vector4 input = runtimeContext.DigitalInput();

        if (Mathf.Abs(input.y) > 0.1f && runtimeContext.PreviousDistance() <= runtimeContext.GroundRange())
        {
            // Height is a 0–1 fraction of the ground threshold. With input 1, spring 5, max height
            // 10, a 0.02 step and power 1, it rises by 0.01 per step.
            runtimeContext.SetHeight(runtimeContext.Height() + input.y * runtimeContext.SpringStrength() / runtimeContext.MaxHeight() * Time.fixedDeltaTime * runtimeContext.Power());

            // Strictly inside the range the body is driven at a set climb speed. Reaching either
            // end stops vertical motion once and clears settled.
            if (runtimeContext.Height() > 0 && runtimeContext.Height() < 1)
            {
                runtimeContext.SetSettled(true);

                float targetVelocity = input.y * runtimeContext.SpringStrength() * runtimeContext.Power();
                float currentVelocity = runtimeContext.Body().velocity.y;
                // Subtracting gravity times the step pre-cancels the gravity Unity adds during
                // this step. VelocityChange ignores mass, so the result is the exact target
                // vertical speed.
                Vector3 velocityChange = (targetVelocity - currentVelocity - Physics.gravity.y * Time.fixedDeltaTime) * Vector3.up;

                runtimeContext.Body().AddForce(velocityChange, ForceMode.VelocityChange);
            }
            else if (runtimeContext.IsSettled())
            {
                float verticalVelocity = runtimeContext.Body().velocity.y;
                Vector3 stopVelocity = -verticalVelocity * Vector3.up;

                runtimeContext.Body().AddForce(stopVelocity, ForceMode.VelocityChange);
                runtimeContext.SetSettled(false);
            }

            // Clamping after the range check keeps an overshoot past 0 or 1 from persisting into
            // the next step's target height.
            runtimeContext.SetHeight(Mathf.Clamp01(runtimeContext.Height()));
        }
        else if (runtimeContext.IsSettled())
        {
            float verticalVelocity = runtimeContext.Body().velocity.y;
            Vector3 stopVelocity = -verticalVelocity * Vector3.up;

            runtimeContext.Body().AddForce(stopVelocity, ForceMode.VelocityChange);
            runtimeContext.SetSettled(false);
        }
    }

    void AddHoverForces(ref HoverContext runtimeContext, ref HoverNode hoverInfoNode)
    {
        float hoverFactor = GetHeightFactor(ref runtimeContext, ref hoverInfoNode);

        // The precipice term is skipped while settled so that it does not fight the commanded
        // climb speed in UpdateHeight.
        if (!runtimeContext.IsSettled())
        {
            hoverFactor += GetPrecipiceFactor(ref runtimeContext, ref hoverInfoNode);
        }

        // Gravity points down, so a negative factor lifts. Scale is mass per node, so a factor of
        // -1 makes one point carry its equal share of the weight.
        Vector3 force = hoverFactor * runtimeContext.Scale() * Physics.gravity;
        runtimeContext.Body().AddForceAtPosition(force, hoverInfoNode.hover.forcePointTransform.position + runtimeContext.ForceOffset());

        // Saved after applying force; the next step's GetDistanceToPrecipice derives vertical
        // speed from it.
        hoverInfoNode.hover.lastPos = hoverInfoNode.hover.forcePointTransform.position;
    }

    float GetPrecipiceFactor(ref HoverContext runtimeContext, ref HoverNode hoverInfoNode)
    {
        float heightFactor = GetDistanceToPrecipice(ref runtimeContext, ref hoverInfoNode);

        // Scales the velocity term by the blade damping factor before it is added to the height
        // factor.
        return runtimeContext.DampingFactor() * heightFactor;
    }

    float GetDistanceToPrecipice(ref HoverContext runtimeContext, ref HoverNode hover)
    {
        IHoverInfoComponent hoverInfo = hover.hover;

        // Equals 1 within the ground threshold and 0 at twice it. The floor of 0.1 keeps some
        // damping even far from the ground.
        float heightFactor = 1 - Mathf.InverseLerp(runtimeContext.GroundThreshold(), runtimeContext.GroundThreshold() * 2,
            hoverInfo.distanceToGround);

        heightFactor = Mathf.Max(heightFactor, 0.1f);

        Vector3 hoverPosition = hoverInfo.forcePointTransform.position;
        // Vertical speed is estimated from the position change since the previous step rather than
        // read from the rigidbody.
        float velocityY = (hoverPosition.y - hoverInfo.lastPos.y) / Time.fixedDeltaTime;

        heightFactor *= velocityY / runtimeContext.SpeedScale();

        // Falling gives a negative value, which adds lift; it is doubled so that descent is braked
        // twice as hard as climb.
        if (heightFactor < 0)
        {
            heightFactor *= 2;
        }

        return heightFactor;
    }

    /// <summary>
    /// Maps ground distance to a lift factor. With a min of 1 and an optimal of 3, a distance of 2
    /// gives 0.5 and returns -1, which exactly holds one share of the weight.
    /// </summary>
    float GetHeightFactor(ref HoverContext runtimeContext, ref HoverNode hoverInfoNode)
    {
        float distanceToGround = hoverInfoNode.hover.distanceToGround;

        Vector2 validRange = runtimeContext.ValidRange();
        float minHeight = validRange.x;
        float optimalHeight = validRange.y;

        float factor = 0;

        if (distanceToGround < minHeight)
        {
            // Goes from 2 at contact down to 1 at minHeight, so the returned value reaches -4 at
            // the ground, four times the share of weight pushing up.
            factor = 2 - distanceToGround / minHeight;
        }
        else if (distanceToGround < optimalHeight)
        {
            factor = (optimalHeight - distanceToGround) / (optimalHeight - minHeight);
        }
        else if (distanceToGround < runtimeContext.MaxHeight())
        {
            // Goes from 0 at the optimal height to -1 near MaxHeight, so the returned value up to
            // +2 pulls the point down. Beyond MaxHeight the factor stays 0 and only gravity acts.
            factor = (runtimeContext.MaxHeight() - distanceToGround) / (runtimeContext.MaxHeight() - optimalHeight) - 1;
        }

        return -factor * 2;
    }

    void AddMovementForces(ref HoverContext runtimeContext)
    {
        // ThrustLevel counts points whose raycast is within twice the ground range, so a fully
        // airborne machine gets no thrust.
        if (runtimeContext.ThrustLevel() > 0)
        {
            // Secondary-axis machines push along their own body axes; the rest push along the
            // player input's camera-based directions.
            if (runtimeContext.UsesSecondaryAxis())
            {
                AddImpulseForces(ref runtimeContext);
            }
            else
            {
                AddScrewForces(ref runtimeContext);
            }
        }
    }

    void AddImpulseForces(ref HoverContext runtimeContext)
    {
        var movement = runtimeContext.DigitalInput();

        if (Mathf.Abs(movement.z) > 0.1f)
        {
            // The z component drives forward thrust and w drives lateral thrust, negated so that
            // positive w pushes against the body's right.
            AddThrust(ref runtimeContext, runtimeContext.Forward() * movement.z);
        }

        if (Mathf.Abs(movement.w) > 0.1f)
        {
            AddThrust(ref runtimeContext, -runtimeContext.Right() * movement.w);
        }
    }

    void AddScrewForces(ref HoverContext runtimeContext)
    {
        //mouvements de base
        var movement = runtimeContext.DigitalInput();

        if (Mathf.Abs(movement.z) > 0.1f)
        {
            AddThrust(ref runtimeContext, PlayerInput.Forwards() * movement.z);
        }

        if (Mathf.Abs(movement.x) > 0.1f)
        {
            AddThrust(ref runtimeContext, PlayerInput.Right() * movement.x);
        }
    }

    void AddThrust(ref HoverContext context, Vector3 instructedDirection)
    {
        // Scale times ThrustLevel equals mass when every point is in range. For example, 4 points
        // with 3 in range on a 400 mass body give 100 × 3 = 300. The force uses the default Force
        // mode.
        Vector3 deltaVelocity = instructedDirection * (context.Responsiveness() * context.Power() * context.Scale() * context.ThrustLevel());

        context.Body().AddForce(deltaVelocity);
    }

    void AddVelocityDampening(ref HoverContext runtimeContext)
    {
        var movementDirection = runtimeContext.DigitalInput();

        // Each horizontal axis is damped only while its own input is inside the 0.1 dead zone, so
        // an active axis keeps its speed.
        bool zIsZero = Mathf.Abs(movementDirection.z) < 0.1f;

        float value;

        if (runtimeContext.UsesSecondaryAxis())
        {
            // The lateral input is w in secondary-axis mode and x otherwise, matching the axes
            // that AddImpulseForces and AddScrewForces read.
            value = movementDirection.w;
        }
        else
        {
            value = movementDirection.x;
        }

        bool xIsZero = Mathf.Abs(value) < 0.1f;

        AddVelocityDampening(ref runtimeContext, zIsZero, xIsZero);
    }

    void AddVelocityDampening(ref HoverContext runtimeContext, bool zIsZero, bool xIsZero)
    {
        if (runtimeContext.UsesSecondaryAxis())
        {
            AddAirVelocityDampening(ref runtimeContext, zIsZero, xIsZero);
        }
        else
        {
            AddGroundVelocityDampening(ref runtimeContext, zIsZero, xIsZero);
        }
    }

    void AddGroundVelocityDampening(ref HoverContext runtimeContext, bool zIsZero, bool xIsZero)
    {
        Rigidbody target = runtimeContext.Body();

        if (zIsZero || xIsZero)
        {
            Vector3 velocity = target.velocity;
            // Vertical velocity is dropped so that dampening never fights lift or height control.
            var flattenedVelocity = new Vector3(velocity.x, 0, velocity.z);
            float magnitude = flattenedVelocity.magnitude;

            float dampening = runtimeContext.Friction() * runtimeContext.Mass();

            if (zIsZero)
            {
                // Multiplying the projection by speed makes the drag quadratic. With a velocity of
                // (3,0,4) and forward (0,0,1), dot is 4 × 5 = 20, and the force is -forward × 20 ×
                // friction × mass.
                float dot = Vector3.Dot(PlayerInput.Forwards(), flattenedVelocity) * magnitude;
                Vector3 localForce = -PlayerInput.Forwards() * (dot * dampening);

                target.AddForce(localForce);
            }

            if (xIsZero)
            {
                float dot = Vector3.Dot(PlayerInput.Right(), flattenedVelocity) * magnitude;
                Vector3 localForce = -PlayerInput.Right() * (dot * dampening);

                target.AddForce(localForce);
            }
        }
    }

    void AddAirVelocityDampening(ref HoverContext runtimeContext, bool zIsZero, bool xIsZero)
    {
        Rigidbody target = runtimeContext.Body();

        if (zIsZero || xIsZero)
        {
            Vector3 flattenedVelocity;

            {
                Vector3 velocity = target.velocity;
                flattenedVelocity = new Vector3(velocity.x, 0, velocity.z);
            }

            float magnitude = flattenedVelocity.magnitude;

            // Air mode damps along the body's own forward and right, while ground mode uses the
            // player input's directions.
            Vector3 forward = runtimeContext.Forward();
            Vector3 right = runtimeContext.Right();

            float dampening = runtimeContext.Friction() * runtimeContext.Mass();

            if (zIsZero)
            {
                float dot = Vector3.Dot(forward, flattenedVelocity) * magnitude;
                Vector3 localForce = -forward * (dot * dampening);

                target.AddForce(localForce);
            }

            if (xIsZero)
            {
                float dot = Vector3.Dot(right, flattenedVelocity) * magnitude;
                Vector3 localForce = -right * (dot * dampening);

                target.AddForce(localForce);
            }
        }
    }

    void AddRotationDampening(ref HoverContext runtimeContext)
    {
        // YawStrength sums validGroundScalar over all points, so yaw torque needs at least one
        // point near the ground and grows with how many are.
        if (runtimeContext.YawStrength() > 0)
        {
            if (runtimeContext.UsesSecondaryAxis())
            {
                AddAirRotationDampening(ref runtimeContext);
            }
            else
            {
                AddGroundRotationDampening(ref runtimeContext);
            }
        }
    }

    void AddGroundRotationDampening(ref HoverContext runtimeContext)
    {
        if (PlayerInput.MouseDeltaExceeds(0.02f))
        {
            Rigidbody target = runtimeContext.Body();
            // Torque turns opposite to the sign of mouse x; its magnitude then steps down through
            // the ReducedTorque and MinimalTorque multipliers as the mouse delta shrinks below 4
            // and then 1.
            float direction = -Mathf.Sign(PlayerInput.MouseDeltaX());

            float factor = GetVelocityDampeningFactor(runtimeContext.AngularSpeed(), direction, runtimeContext.TorqueLimit());

            Vector3 torque = runtimeContext.Up() * (factor * runtimeContext.YawStrength() * direction * runtimeContext.TorqueMultiplier() * runtimeContext.Scale() * runtimeContext.Power());

            if (PlayerInput.MouseDeltaExceeds(4f))
            {
                target.AddTorque(torque);
            }
            else if (PlayerInput.MouseDeltaExceeds(1f))
            {
                target.AddTorque(torque * runtimeContext.ReducedTorque());
            }
            else
            {
                target.AddTorque(torque * runtimeContext.MinimalTorque());
            }
        }
    }

    void AddAirRotationDampening(ref HoverContext runtimeContext)
    {
        float yaw = runtimeContext.DigitalInput().x;
        // Digital x is the yaw input here, with the same 0.1 dead zone as the other axes.
        bool shouldDampenRawRotation = Mathf.Abs(yaw) > 0.1f;

        if (shouldDampenRawRotation)
        {
            float factor = GetVelocityDampeningFactor(runtimeContext.AngularSpeed(), yaw, runtimeContext.TorqueLimit());

            runtimeContext.Body().AddTorque(runtimeContext.Up() * (factor * runtimeContext.YawStrength() * yaw * runtimeContext.TorqueMultiplier() * runtimeContext.Scale() * runtimeContext.Power()));
        }
    }

    float GetVelocityDampeningFactor(float angularVelocity, float mouseDeltaX, float maximumAngularVelocity)
    {
        // Full torque below the speed limit, or when the input opposes the current spin (negative
        // product). Zero input above the limit falls through to the fall-off.
        if (Mathf.Abs(angularVelocity) < maximumAngularVelocity || (angularVelocity * mouseDeltaX) < 0)
        {
            return 1;
        }

        const float velocityTransition = 0.25f;

        float maximumEffectVelocity = maximumAngularVelocity * velocityTransition;

        // Falls linearly from 1 at the limit to 0 at 1.25 times it. With a limit of 2 and a spin
        // of 2.25, (0.25 / 0.5) gives 0.5.
        return 1 - Mathf.Clamp01((Mathf.Abs(angularVelocity) - maximumAngularVelocity) / maximumEffectVelocity);
    }

    void AddRotationForces(ref HoverContext runtimeContext)
    {
        if (runtimeContext.UsesSecondaryAxis())
        {
            AddAirRotationForces(ref runtimeContext);
        }
        else
        {
            AddGroundRotationForces(ref runtimeContext);
        }
    }

    void AddAirRotationForces(ref HoverContext runtimeContext)
    {
        // Turning input above the dead zone enables the lock in GetRotationFactor, which tolerates
        // spin up to the limit in the steered direction.
        bool shouldUse3DLock = Mathf.Abs(runtimeContext.DigitalInput().x) > 0.1f;

        var factor = GetRotationFactor(shouldUse3DLock, runtimeContext.DigitalInput().x, runtimeContext.AngularSpeed(),
            runtimeContext.TorqueLimit());

        Vector3 eulerBalance = runtimeContext.Up();
        // Torque along body up opposes the spin that the factor measures. The sign of up.y flips
        // it when the body is upside down, so braking still works.
        Vector3 localTorque = eulerBalance * (Mathf.Sign(eulerBalance.y) * -factor * runtimeContext.AlignmentGain() * runtimeContext.Mass() * runtimeContext.Power());

        runtimeContext.Body().AddTorque(localTorque);
    }

    void AddGroundRotationForces(ref HoverContext runtimeContext)
    {
        bool shouldUse3DLock = PlayerInput.MouseDeltaExceeds(1f);

        var factor = GetRotationFactor(shouldUse3DLock, -PlayerInput.MouseDeltaX(), runtimeContext.AngularSpeed(),
            runtimeContext.TorqueLimit());

        Vector3 eulerBalance = runtimeContext.Up();
        Vector3 localTorque = eulerBalance * (Mathf.Sign(eulerBalance.y) * -factor * runtimeContext.AlignmentGain() * runtimeContext.Mass() * runtimeContext.Power());

        runtimeContext.Body().AddTorque(localTorque);
    }

    /// <summary>
    /// Braking factor for yaw spin. With the lock on and spin in the steered direction, only the
    /// excess over the limit counts: a limit of 2 and a spin of 3 give (3 - 2) / 2 = 0.5. Otherwise
    /// it is proportional: a spin of 1 gives 0.5.
    /// </summary>
    float GetRotationFactor(bool shouldUse3DLock, float mouseDeltaX, float angularVelocity, float maxVelocity)
    {
        float mouseYSign = Mathf.Sign(mouseDeltaX);

        if (shouldUse3DLock && mouseYSign == Mathf.Sign(angularVelocity))
        {
            float maxProjectedVelocity = mouseYSign * angularVelocity - maxVelocity;
            return Mathf.Max(maxProjectedVelocity, 0) * mouseYSign / maxVelocity;
        }
        else
        {
            return angularVelocity / maxVelocity;
        }
    }

    /// <summary>
    /// Per-machine step state. Blade values are set once in the constructor, body-derived values
    /// are reloaded by RefreshState, and yaw strength, thrust level and previous distance are
    /// summed by AccumulateThrust during each step.
    /// </summary>
    struct HoverContext
    {
        public readonly IMachineFunctionalComponent FunctionalComponent;
        public readonly IMachineStunComponent StunComponent;
        public readonly FasterList<HoverNode> Nodes;

        Rigidbody body;
        /// <summary>
        /// Rigidbody mass divided by node count, so each point's lift is sized to an equal share of
        /// the weight.
        /// </summary>
        float scale;
        /// <summary>
        /// Total carry capacity over mass, clamped to 0–1. It scales thrust, torque, height speed
        /// and the ground threshold.
        /// </summary>
        float power;
        Vector4 digitalInput;
        Vector3 forward;
        Vector3 right;
        Vector3 up;
        float lowestInitialY;
        float groundRange;
        float groundThreshold;
        float friction;
        float mass;
        float responsiveness;
        float thrustLevel;
        float torqueLimit;
        float reducedTorque;
        float minimalTorque;
        float yawStrength;
        float alignmentGain;
        float torqueMultiplier;
        Vector2 validRange;
        float speedScale;
        float dampingFactor;
        Vector3 forceOffset;
        float springStrength;
        float angularSpeed;
        bool isSettled;
        float height;
        float maxHeight;
        /// <summary>
        /// After a step's raycasts this holds the mean ground distance, since each point adds its
        /// distance divided by nodeCount.
        /// </summary>
        float previousDistance;
        bool usesSecondaryAxis;

        DigitalInputState inputState;
        float forceOffsetHeight;
        float heightTolerance;
        /// <summary>
        /// Sum of maxCarryMass over all nodes, recomputed only when the node count changes.
        /// </summary>
        float totalCarryMass;
        int nodeCount;

        public HoverContext(HoverSpawnNode node, HoverBladeItem blade, bool usesSecondaryAxis, FasterList<HoverNode> nodes)
        {
            // Zeroes every field first; C# needs all struct fields assigned before the setter
            // methods below can be called on this.
            this = new HoverContext();
            Nodes = nodes;
            SetUsesSecondaryAxis(usesSecondaryAxis);
            FunctionalComponent = node.functionalComponent;
            StunComponent = node.stunComponent;
            SetBody(node.rigidbodyComponent.rb);
            inputState = node.inputState;
            SetFriction(blade.Friction());
            SetResponsiveness(blade.Responsiveness());
            SetTorqueLimit(blade.TorqueLimit());
            SetReducedTorque(blade.ReducedTorque());
            SetMinimalTorque(blade.MinimalTorque());
            SetAlignmentGain(blade.AlignmentGain());
            SetTorqueMultiplier(blade.TorqueMultiplier());
            SetSpeedScale(blade.Speed() / 11.4f);
            SetDampingFactor(blade.DampingFactor());
            SetSpringStrength(blade.SpringStrength());
            forceOffsetHeight = blade.ForceOffsetHeight();
            SetMaxHeight(blade.MaxHeight());
            heightTolerance = blade.HeightTolerance();
            // Starting at 0.5 puts the target height halfway up the ground threshold.
            SetHeight(0.5f);
            // Zero forces RefreshState to collect node data on the first step that has nodes.
            nodeCount = 0;
        }

        public Rigidbody Body()
        {
            return body;
        }

        void SetBody(Rigidbody value)
        {
            body = value;
        }

        public float Scale()
        {
            return scale;
        }

        void SetScale(float value)
        {
            scale = value;
        }

        public float Power()
        {
            return power;
        }

        void SetPower(float value)
        {
            power = value;
        }

        public Vector4 DigitalInput()
        {
            return digitalInput;
        }

        void SetDigitalInput(Vector4 value)
        {
            digitalInput = value;
        }

        public Vector3 Forward()
        {
            return forward;
        }

        void SetForward(Vector3 value)
        {
            forward = value;
        }

        public Vector3 Right()
        {
            return right;
        }

        void SetRight(Vector3 value)
        {
            right = value;
        }

        public Vector3 Up()
        {
            return up;
        }

        void SetUp(Vector3 value)
        {
            up = value;
        }

        public float LowestInitialY()
        {
            return lowestInitialY;
        }

        void SetLowestInitialY(float value)
        {
            lowestInitialY = value;
        }

        public float GroundRange()
        {
            return groundRange;
        }

        void SetGroundRange(float value)
        {
            groundRange = value;
        }

        public float GroundThreshold()
        {
            return groundThreshold;
        }

        void SetGroundThreshold(float value)
        {
            groundThreshold = value;
        }

        public float Friction()
        {
            return friction;
        }

        void SetFriction(float value)
        {
            friction = value;
        }

        public float Mass()
        {
            return mass;
        }

        void SetMass(float value)
        {
            mass = value;
        }

        public float Responsiveness()
        {
            return responsiveness;
        }

        void SetResponsiveness(float value)
        {
            responsiveness = value;
        }

        public float ThrustLevel()
        {
            return thrustLevel;
        }

        void SetThrustLevel(float value)
        {
            thrustLevel = value;
        }

        public float TorqueLimit()
        {
            return torqueLimit;
        }

        void SetTorqueLimit(float value)
        {
            torqueLimit = value;
        }

        public float ReducedTorque()
        {
            return reducedTorque;
        }

        void SetReducedTorque(float value)
        {
            reducedTorque = value;
        }

        public float MinimalTorque()
        {
            return minimalTorque;
        }

        void SetMinimalTorque(float value)
        {
            minimalTorque = value;
        }

        public float YawStrength()
        {
            return yawStrength;
        }

        void SetYawStrength(float value)
        {
            yawStrength = value;
        }

        public float AlignmentGain()
        {
            return alignmentGain;
        }

        void SetAlignmentGain(float value)
        {
            alignmentGain = value;
        }

        public float TorqueMultiplier()
        {
            return torqueMultiplier;
        }

        void SetTorqueMultiplier(float value)
        {
            torqueMultiplier = value;
        }

        public Vector2 ValidRange()
        {
            return validRange;
        }

        void SetValidRange(Vector2 value)
        {
            validRange = value;
        }

        public float SpeedScale()
        {
            return speedScale;
        }

        void SetSpeedScale(float value)
        {
            speedScale = value;
        }

        public float DampingFactor()
        {
            return dampingFactor;
        }

        void SetDampingFactor(float value)
        {
            dampingFactor = value;
        }

        public Vector3 ForceOffset()
        {
            return forceOffset;
        }

        void SetForceOffset(Vector3 value)
        {
            forceOffset = value;
        }

        public float SpringStrength()
        {
            return springStrength;
        }

        void SetSpringStrength(float value)
        {
            springStrength = value;
        }

        public float AngularSpeed()
        {
            return angularSpeed;
        }

        void SetAngularSpeed(float value)
        {
            angularSpeed = value;
        }

        public bool IsSettled()
        {
            return isSettled;
        }

        internal void SetSettled(bool value)
        {
            isSettled = value;
        }

        public float Height()
        {
            return height;
        }

        internal void SetHeight(float value)
        {
            height = value;
        }

        public float MaxHeight()
        {
            return maxHeight;
        }

        void SetMaxHeight(float value)
        {
            maxHeight = value;
        }

        public float PreviousDistance()
        {
            return previousDistance;
        }

        void SetPreviousDistance(float value)
        {
            previousDistance = value;
        }

        public bool UsesSecondaryAxis()
        {
            return usesSecondaryAxis;
        }

        void SetUsesSecondaryAxis(bool value)
        {
            usesSecondaryAxis = value;
        }

        public void RefreshState()
        {
            // Cached node data such as lowest initial Y and total carry mass is refreshed only
            // when the node count differs from the last collection.
            if (nodeCount != Nodes.Count)
            {
                CollectNodeData();
                nodeCount = Nodes.Count;
            }

            if (Nodes.Count == 0)
            {
                SetScale(0);
                return;
            }

            SetDigitalInput(inputState.digitalInput);
            SetForward(Body().transform.forward);
            SetUp(Body().transform.up);
            SetRight(Body().transform.right);
            SetAngularSpeed(Body().angularVelocity.y);
            SetMass(Body().mass);
            SetScale(Mass() / Nodes.Count);
            // For example, a carry of 300 on a 400 mass body gives 0.75; carry above the mass caps
            // at 1.
            SetPower(Mathf.Clamp01(totalCarryMass / Mass()));
            SetForceOffset(Up() * forceOffsetHeight);
            SetGroundThreshold(MaxHeight() * Power());

            // With a max height of 10, power 0.75, height 0.5 and tolerance 0.5, the threshold is
            // 7.5, the target is 3.75, the valid range is (3.25, 4.25) and the ground range is 8.
            float targetHeight = Mathf.Lerp(0, GroundThreshold(), Height());
            SetValidRange(new Vector2(targetHeight - heightTolerance, targetHeight + heightTolerance));
            SetGroundRange(GroundThreshold() + heightTolerance);

            // These accumulators restart at zero on every step, before UpdateHovers adds each
            // point's contribution.
            SetYawStrength(0);
            SetThrustLevel(0);
            SetPreviousDistance(0);
        }

        void CollectNodeData()
        {
            totalCarryMass = 0;
            // Starts at float.MaxValue so the first node's Y always replaces it.
            SetLowestInitialY(float.MaxValue);

            for (int i = 0; i < Nodes.Count; i++)
            {
                HoverNode node = Nodes[i];
                float initialY = node.hover.initialYPos;

                if (initialY < LowestInitialY())
                {
                    SetLowestInitialY(initialY);
                }

                totalCarryMass += node.carryComponent.maxCarryMass;
                // Resetting lastPos to the current position keeps a newly joined point from
                // reporting a false vertical speed on its first step.
                node.hover.lastPos = node.hover.forcePointTransform.position;
            }
        }

        internal void AccumulateThrust(float validGroundScalar, float distanceToGround)
        {
            // Only points within twice the ground range add yaw strength and one unit of thrust.
            if (validGroundScalar > 0)
            {
                SetYawStrength(YawStrength() + validGroundScalar);
                SetThrustLevel(ThrustLevel() + 1);
            }

            // A miss adds float.MaxValue divided by nodeCount, so the mean is huge and
            // UpdateHeight ignores height input for that step.
            SetPreviousDistance(PreviousDistance() + distanceToGround / nodeCount);
        }
    }
}
