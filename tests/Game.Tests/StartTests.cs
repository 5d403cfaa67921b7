/*
 * Checks start-up and service plumbing. It covers the engines Main adds and the hover machines
 * they drive, and actions queued from a worker thread that run on the main thread. It also covers
 * a runnable job registered on and halted from the host, a machine-model request on a stored
 * machine, a request count provider reading a queue, and a machine entity built into the nodes an
 * engine accepts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Svelto.ECS;
using Svelto.ServiceLayer;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartAddsItsEnginesAndBuildsTheSceneHoverMachines()
    {
        Main main = TestGame.StartOnGround();
        // Starting at 0.5, below the ride height, the machine rises above 1 within 50 frames, so
        // the hover engine is driving it.
        HoverMachineImplementor machine = TestGame.HoverMachine(0f, 0.5f);
        Type[] engines = { typeof(OverheatEngine), typeof(PingContextFadeEngine), typeof(HealCubesBonusEngine), typeof(HoverEngine), typeof(HoverEffectsEngine) };
        // Both the set and the order of engines must match exactly.
        Assert.Equal(engines, main.enginesRoot._engines.ConvertAll(engine => engine.GetType()));
        TestGame.RunFrames(50);
        Assert.True(machine.transform.position.y > 1f);
    }

    [Fact]
    public void ActionsPushedFromAnyThreadRunOnTheMainThreadNextFrame()
    {
        TestGame.Start();
        int ranOn = -1;
        Thread worker = new Thread(() => MainThreadCaller.Instance.PushAction(() => ranOn = Thread.CurrentThread.ManagedThreadId));
        worker.Start();
        worker.Join();
        // The action was only queued by the worker; it runs during the next frame, on the test
        // thread.
        Assert.Equal(-1, ranOn);
        TestGame.RunFrames(1);
        Assert.Equal(Thread.CurrentThread.ManagedThreadId, ranOn);
        Assert.True(MainThreadCaller.isCurrentThreadMain);
    }

    private sealed class TestJob : RunnableJob
    {
        /// <summary>
        /// Stop gives the test access to Halt.
        /// </summary>
        public TestJob() : base("job", "test", 1) { }
        public void Stop() { Halt(); }
    }

    [Fact]
    public void RunnableJobStartsOnTheHostAndHaltsIt()
    {
        TestJob job = new TestJob();
        job.Execute();
        JobContext context = Host.GetInstance().GetRunningJob();
        // Execute registers the job as the host's running job, and Halt clears it.
        Assert.Same(job, context.job);
        Assert.True(context.running);
        job.Stop();
        Assert.False(context.running);
        Assert.Null(Host.GetInstance().GetRunningJob());
    }

    [Fact]
    public void SetMachineModelGivesAStoredMachineANewModelAndThrowsForAnUnknownOne()
    {
        Main main = TestGame.Start();
        MachineData machine = new MachineData();
        MachineModel oldModel = new MachineModel();
        machine.model = oldModel;
        MachineStore.machines[7u] = machine;
        SetMachineModelRequest request = main.container.Build<IServiceRequestFactory>().Create<SetMachineModelRequest>();
        request.Inject(7u);
        request.Execute();
        Assert.NotNull(machine.model);
        // The stored machine gets a new model instance. An id missing from MachineStore.machines
        // throws KeyNotFoundException.
        Assert.NotSame(oldModel, machine.model);
        request.Inject(8u);
        Assert.Throws<KeyNotFoundException>(() => request.Execute());
    }

    [Fact]
    public void RequestCountReportsTheQueueCountForSetZeroOnly()
    {
        RequestQueue queue = new RequestQueue();
        queue.Enqueue(new SetMachineModelRequest());
        queue.Enqueue(new SetMachineModelRequest());
        RequestCountProvider provider = new RequestCountProvider(new ExecutionContext(), new ServiceRequestFactory(), queue, new ResponseHandler());
        // Argument 0 returns the queue's count of 2. Argument 1 returns 0, and so does argument 0
        // when the queue is null.
        Assert.Equal(2, provider.__nd87bc8ae20e46ca357b69e3d(0));
        Assert.Equal(0, provider.__nd87bc8ae20e46ca357b69e3d(1));
        Assert.Equal(0, new RequestCountProvider(new ExecutionContext(), new ServiceRequestFactory(), null, new ResponseHandler()).__nd87bc8ae20e46ca357b69e3d(0));
    }

    private sealed class NodeCounter : INodesEngine
    {
        public readonly List<INode> nodes = new List<INode>();
        /// <summary>
        /// Accepts CubeNode and StateNode, so the built machine entity yields one node of each
        /// type.
        /// </summary>
        public Type[] AcceptedNodes() { return new Type[] { typeof(CubeNode), typeof(StateNode) }; }
        public void Add(INode node) { nodes.Add(node); }
        public void Remove(INode node) { nodes.Remove(node); }
    }

    [Fact]
    public void MachineEntityIsBuiltIntoItsListedNodes()
    {
        Main main = TestGame.Start();
        NodeCounter engine = new NodeCounter();
        main.enginesRoot.AddEngine(engine);
        main.enginesRoot.BuildEntity(3, new MachineEntityDescriptor(new object()));
        Assert.Equal(2, engine.nodes.Count);
        Assert.IsType<CubeNode>(engine.nodes[0]);
        // The second node carries the entity id 3.
        Assert.Equal(3, ((NodeWithID)engine.nodes[1]).ID);
        // Removing the entity takes both nodes back out through Remove.
        main.enginesRoot.RemoveEntity(3);
        Assert.Empty(engine.nodes);
    }
}
