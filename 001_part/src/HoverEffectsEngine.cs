/*
 * Drives hover visuals for each machine. Adding a HoverSpawnNode builds one ground-effect object
 * and starts a per-frame routine for it; removing it stops the routine and destroys the object.
 * Hover nodes sit in grouped lists keyed by group ID: Enable and Add put a node in, Disable takes
 * it out, and Remove(HoverNode2) does nothing. Each frame the routine aims and spins every
 * in-range hover, then places the ground effect under their average thrust point.
 * CreateStructNodes must run before any Add, since both Add overloads use the grouped lists.
 */
using Simulation;
using Simulation.Hardware;
using Simulation.Hardware.Movement.Hovers;
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.ECS.Internal;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.Tasks;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal sealed class HoverEffectsEngine : MultiNodesEngine<HoverNode2, HoverSpawnNode>, IQueryableNodeEngine, IActivableNodeEngine<HoverNode2>, IGroupedStructNodesEngine<HoverNode2>
{
    private IEngineNodeDB _nodesDB;
    private StructGroupNodes<HoverNode2> _hoverNodes;
    /// <summary>
    /// Both dictionaries are keyed by the spawn node's ID and are filled and emptied together.
    /// </summary>
    private readonly Dictionary<int, ITaskRoutine> _hoverTasks = new Dictionary<int, ITaskRoutine>();
    private readonly Dictionary<int, GameObject> _hoverObjects = new Dictionary<int, GameObject>();
    /// <summary>
    /// Applied after the spin rotation, tipping the blade -90 degrees about X.
    /// </summary>
    private Quaternion _bladeRotationOffset = Quaternion.Euler(new Vector3(-90f, 0f, 0f));

    [Inject]
    internal IGameObjectFactory GameObjectFactory { private get; set; }

    public IEngineNodeDB nodesDB
    {
        set { _nodesDB = value; }
    }

    public IEngineNodeDB GetNodesDB()
    {
        return _nodesDB;
    }

    protected override void Add(HoverSpawnNode node)
    {
        ITaskRoutine task = TaskRunner.Instance.AllocateNewTaskRoutine();
        GameObject hoverObject = GameObjectFactory.Build(StringTable.GetString(175705597));
        // The context keeps the list fetched for this spawn node's ID, so the routine sees hover
        // nodes added under a group ID equal to it.
        task.SetEnumerator(UpdateHover(new HoverContext(node, hoverObject, _hoverNodes.GetList(node.ID))));
        task.Start();
        // IDs must be unique among live spawn nodes; Dictionary.Add throws on a duplicate.
        _hoverTasks.Add(node.ID, task);
        _hoverObjects.Add(node.ID, hoverObject);
    }

    /// <summary>
    /// Throws if no task was started for this ID; the task is stopped before being dropped so it
    /// stops touching the effect object, which is then destroyed.
    /// </summary>
    protected override void Remove(HoverSpawnNode node)
    {
        ITaskRoutine task = _hoverTasks[node.ID];
        task.Stop();
        _hoverTasks.Remove(node.ID);
        Object.Destroy(_hoverObjects[node.ID]);
        _hoverObjects.Remove(node.ID);
    }

    protected override void Add(HoverNode2 node)
    {
        _hoverNodes.Add(node.groupID, node);
    }

    protected override void Remove(HoverNode2 node)
    {
    }

    public void Enable(INode node)
    {
        Add((HoverNode2)node);
    }

    public void Disable(INode node)
    {
        HoverNode2 hoverNode = (HoverNode2)node;
        _hoverNodes.Remove(hoverNode.groupID, hoverNode);
    }

    public void CreateStructNodes(SharedGroupedStructNodesLists sharedLists)
    {
        _hoverNodes = new StructGroupNodes<HoverNode2>(sharedLists);
    }

    private IEnumerator UpdateHover(HoverContext context)
    {
        while (true)
        {
            int effectCount = 0;
            Vector3 thrustSum = default(Vector3);

            // While disabled or stunned, no hover counts, so effectCount stays 0 and the ground
            // effect is hidden.
            if (context.functional.functionalsEnabled && !context.stun.stunned)
            {
                context.UpdateSpeeds();
                FasterList<HoverNode2> nodes = context.nodes;
                int count = nodes.Count;
                for (int i = 0; i < count; i++)
                {
                    HoverNode2 node = nodes[i];
                    if (node.hoverRangeComponent.inRange)
                    {
                        Vector3 thrustPosition = UpdateThrustOrientation(ref node);
                        SpinBlade(ref node, ref context);
                        thrustSum += thrustPosition;
                        effectCount++;
                    }
                }
            }

            SetEffectActive(effectCount, ref context);
            if (effectCount > 0)
            {
                // Averaging: two in-range thrust points at (0,2,0) and (2,2,0) place the effect
                // under (1,2,0).
                UpdateGroundEffect(thrustSum / effectCount, ref context);
            }

            // Yielding null resumes the loop on the task runner's next pass.
            yield return null;
        }
    }

    private Vector3 UpdateThrustOrientation(ref HoverNode2 node)
    {
        IHoverGFXComponent gfx = node.hoverGfxComponent;
        Vector3 thrustPosition = gfx.thrustTransform.position;
        Transform orientation = gfx.orientation;
        // The lag point closes a deltaTime fraction of the gap each frame, about 1.7% at 60 fps,
        // so it trails a moving thrust point.
        gfx.previousThrustPost = Vector3.Lerp(gfx.previousThrustPost, thrustPosition, Time.deltaTime);
        Vector3 drift = gfx.previousThrustPost - thrustPosition;
        // Looking 10 units down, shifted by the lag, tilts the orientation toward where the thrust
        // point has just been.
        Vector3 lookTarget = orientation.position + drift + Vector3.down * 10f;
        orientation.LookAt(lookTarget);
        return thrustPosition;
    }

    private void SpinBlade(ref HoverNode2 node, ref HoverContext context)
    {
        IHoverGFXComponent gfx = node.hoverGfxComponent;
        // Both speeds are squared magnitudes, plus a floor of 100; at rest, with minSpinVel 0 and
        // spinSpeedMult 2, the blade turns 200 degrees per second.
        float speed = context.linearSpeed + context.angularSpeed + 100f;
        float spin = (gfx.minSpinVel + speed * gfx.spinSpeedMult) * Time.deltaTime;
        gfx.currentSpinRotation += spin;
        Quaternion rotation = Quaternion.AngleAxis(gfx.currentSpinRotation, gfx.spinAxisV);
        gfx.spinBlade.localRotation = rotation * _bladeRotationOffset;
    }

    private void UpdateGroundEffect(Vector3 thrustCentre, ref HoverContext context)
    {
        Transform effectTransform = context.hoverObject.transform;
        float maxHeight = 7f;
        RaycastHit hit;
        // The ray reaches 14 units, twice maxHeight, and tests the ground layer only.
        Physics.Raycast(thrustCentre, Vector3.down, out hit, maxHeight * 2f, PhysicsLayers.GroundLayerMask);
        Vector3 groundPoint = hit.point;
        effectTransform.position = groundPoint;
        // Points the effect's forward axis into the surface, opposite the hit normal.
        effectTransform.LookAt(effectTransform.position - hit.normal);
        float intensity = Vector3.Distance(thrustCentre, groundPoint);
        // Intensity falls linearly with height: 0 units gives 1, 3.5 gives 0.5, and 7 or more
        // gives 0.
        intensity = Mathf.Clamp01(1f - 1f / maxHeight * intensity);
        SetParticleAlpha(context.leftParticles, intensity);
        SetParticleAlpha(context.rightParticles, intensity);
    }

    private void SetEffectActive(int activeCount, ref HoverContext context)
    {
        Transform effectTransform = context.hoverObject.transform;
        // Toggles only when the state must change, so a frame with no change makes no SetActive
        // call.
        if (effectTransform.gameObject.activeSelf && activeCount == 0)
        {
            effectTransform.gameObject.SetActive(false);
        }
        else if (!effectTransform.gameObject.activeSelf && activeCount > 0)
        {
            effectTransform.gameObject.SetActive(true);
        }
    }

    private static void SetParticleAlpha(ParticleSystem particles, float alpha)
    {
        // Reads, edits and writes back the start color, since only its alpha changes.
        Color color = particles.startColor;
        color.a = alpha;
        particles.startColor = color;
    }

    /// <summary>
    /// Passed into the routine by value; the routine then passes its own copy by ref, so
    /// UpdateSpeeds and the helpers share one set of speeds.
    /// </summary>
    private struct HoverContext
    {
        public readonly GameObject hoverObject;
        public readonly IMachineFunctionalComponent functional;
        public readonly IMachineStunComponent stun;
        public readonly FasterList<HoverNode2> nodes;
        public readonly ParticleSystem leftParticles;
        public readonly ParticleSystem rightParticles;
        public float linearSpeed;
        public float angularSpeed;
        private readonly Rigidbody body;

        public HoverContext(HoverSpawnNode spawnNode, GameObject hoverObject, FasterList<HoverNode2> nodes)
        {
            this = new HoverContext();
            this.hoverObject = hoverObject;
            stun = spawnNode.stunComponent;
            functional = spawnNode.functionalComponent;
            body = spawnNode.rigidbodyComponent.rb;
            ParticleSystem[] particles = hoverObject.GetComponentsInChildren<ParticleSystem>();
            // The first two particle systems found under the effect object become left and right,
            // so the object needs at least two.
            leftParticles = particles[0];
            rightParticles = particles[1];
            this.nodes = nodes;
        }

        public void UpdateSpeeds()
        {
            // Squared magnitudes are stored, so a velocity of 3 units per second gives 9.
            linearSpeed = body.velocity.sqrMagnitude;
            angularSpeed = body.angularVelocity.sqrMagnitude;
        }
    }
}
