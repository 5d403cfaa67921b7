// Stand-in for Svelto.Tasks: task routines stepped each frame or each physics step by one hidden runner MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using Svelto.Tasks;
using UnityEngine;

public sealed class TaskRunner
{
    static readonly TaskRunner _instance = new TaskRunner();

    TaskRunner()
    {
    }

    public static TaskRunner Instance
    {
        get { return _instance; }
    }

    public ITaskRoutine AllocateNewTaskRoutine()
    {
        return new TaskRoutine();
    }

    public void Run(IEnumerator enumerator)
    {
        AllocateNewTaskRoutine().SetEnumerator(enumerator).Start();
    }
}

namespace Svelto.Tasks
{
    public interface IAbstractTask
    {
    }

    public interface ITask : IAbstractTask
    {
    }

    public interface ITaskRoutine
    {
        ITaskRoutine SetEnumerator(IEnumerator enumerator);
        ITaskRoutine SetScheduler(StepScheduler scheduler);
        void Start();
        void Stop();
    }

    public static class StandardSchedulers
    {
        /// <summary>Stepped once per Update frame.</summary>
        public static readonly StepScheduler standardScheduler = new StepScheduler();
        /// <summary>Stepped once per FixedUpdate physics step.</summary>
        public static readonly StepScheduler physicScheduler = new StepScheduler();
    }

    public sealed class StepScheduler
    {
        readonly List<TaskStack> _tasks = new List<TaskStack>();

        internal StepScheduler()
        {
        }

        internal void Add(TaskStack task)
        {
            TaskRunnerBehaviour.EnsureRunning();
            _tasks.Add(task);
        }

        internal void Step()
        {
            foreach (TaskStack task in _tasks.ToArray())
            {
                bool alive = false;
                try
                {
                    alive = task.Step();
                }
                finally
                {
                    // A finished, stopped or failing task leaves the scheduler.
                    if (!alive)
                    {
                        task.stopped = true;
                        _tasks.Remove(task);
                    }
                }
            }
        }

        internal void Clear()
        {
            foreach (TaskStack task in _tasks)
            {
                task.stopped = true;
            }
            _tasks.Clear();
        }
    }

    /// <summary>Runs its members side by side: each MoveNext steps every member once, until all are done.</summary>
    public sealed class ParallelTaskCollection : IEnumerator
    {
        readonly List<TaskStack> _tasks = new List<TaskStack>();

        public object Current
        {
            get { return null; }
        }

        public void Add(IEnumerator enumerator)
        {
            _tasks.Add(new TaskStack(enumerator));
        }

        public bool MoveNext()
        {
            int i = 0;
            while (i < _tasks.Count)
            {
                if (_tasks[i].Step())
                {
                    i++;
                }
                else
                {
                    _tasks.RemoveAt(i);
                }
            }
            return _tasks.Count > 0;
        }

        /// <summary>Drops every member, so the collection can be filled and run again.</summary>
        public void Reset()
        {
            _tasks.Clear();
        }
    }

    sealed class TaskRoutine : ITaskRoutine
    {
        IEnumerator _enumerator;
        StepScheduler _scheduler = StandardSchedulers.standardScheduler;
        TaskStack _running;

        public ITaskRoutine SetEnumerator(IEnumerator enumerator)
        {
            _enumerator = enumerator;
            return this;
        }

        public ITaskRoutine SetScheduler(StepScheduler scheduler)
        {
            _scheduler = scheduler;
            return this;
        }

        /// <summary>Stops any previous run; the first step comes with the scheduler's next step.</summary>
        public void Start()
        {
            Stop();
            if (_enumerator == null)
            {
                throw new InvalidOperationException("Svelto.Tasks: Start() called before SetEnumerator()");
            }
            _running = new TaskStack(_enumerator);
            _scheduler.Add(_running);
        }

        public void Stop()
        {
            if (_running != null)
            {
                _running.stopped = true;
                _running = null;
            }
        }
    }

    /// <summary>An enumerator and the nested enumerators it yielded; null (or any non-enumerator) waits a step.</summary>
    sealed class TaskStack
    {
        readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal bool stopped;

        internal TaskStack(IEnumerator enumerator)
        {
            _stack.Push(enumerator);
        }

        internal bool Step()
        {
            while (!stopped && _stack.Count > 0)
            {
                IEnumerator top = _stack.Peek();
                if (!top.MoveNext())
                {
                    _stack.Pop();
                    continue;
                }
                IEnumerator nested = top.Current as IEnumerator;
                if (nested == null)
                {
                    return true;
                }
                _stack.Push(nested);
            }
            return false;
        }
    }

    /// <summary>
    /// Drives both schedulers. Created on first use; once destroyed (OnDestroy ran), the routines it ran are
    /// dropped and the next use creates a new one.
    /// </summary>
    sealed class TaskRunnerBehaviour : MonoBehaviour
    {
        static TaskRunnerBehaviour _current;

        internal static void EnsureRunning()
        {
            if (ReferenceEquals(_current, null))
            {
                GameObject host = new GameObject("Svelto.TaskRunner");
                UnityEngine.Object.DontDestroyOnLoad(host);
                _current = host.AddComponent<TaskRunnerBehaviour>();
            }
        }

        void Update()
        {
            StandardSchedulers.standardScheduler.Step();
        }

        void FixedUpdate()
        {
            StandardSchedulers.physicScheduler.Step();
        }

        void OnDestroy()
        {
            if (ReferenceEquals(_current, this))
            {
                _current = null;
                StandardSchedulers.standardScheduler.Clear();
                StandardSchedulers.physicScheduler.Clear();
            }
        }
    }
}
