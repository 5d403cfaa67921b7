// Stand-in for Svelto's legacy engines root: adds engines, builds entities into nodes and hands nodes and components to the engines that accept them.
using System;
using System.Collections.Generic;
using System.Reflection;
using Svelto.DataStructures;
using Svelto.ECS.Internal;
using Svelto.ES.Legacy;

namespace Svelto.ECS
{
    /// <summary>
    /// Engines get nodes in the order entities are built (and, per entity, in descriptor order). Engines only see
    /// entities built after they were added.
    /// </summary>
    public sealed class EnginesRoot
    {
        internal readonly List<object> _engines = new List<object>();
        readonly NodeDB _nodesDB = new NodeDB();
        readonly SharedGroupedStructNodesLists _sharedLists = new SharedGroupedStructNodesLists();
        readonly Dictionary<int, List<object>> _entities = new Dictionary<int, List<object>>();
        readonly HashSet<int> _disabled = new HashSet<int>();

        /// <summary>
        /// Takes node engines (INodesEngine, MultiNodesEngine, IActivableNodeEngine, IGroupedStructNodesEngine,
        /// IQueryableNodeEngine) and legacy component engines (Svelto.ES.Legacy.IEngine).
        /// </summary>
        public void AddEngine(object engine)
        {
            _engines.Add(engine);
            IQueryableNodeEngine queryable = engine as IQueryableNodeEngine;
            if (queryable != null)
            {
                queryable.nodesDB = _nodesDB;
            }
            foreach (Type contract in engine.GetType().GetInterfaces())
            {
                if (contract.IsGenericType && contract.GetGenericTypeDefinition() == typeof(IGroupedStructNodesEngine<>))
                {
                    Call(contract, "CreateStructNodes", engine, _sharedLists);
                    break;
                }
            }
        }

        public void BuildEntity(int entityID, EntityDescriptor descriptor)
        {
            Build(entityID, null, descriptor);
        }

        public void BuildEntityInGroup(int entityID, int groupID, EntityDescriptor descriptor)
        {
            Build(entityID, groupID, descriptor);
        }

        /// <summary>Calls Remove on the accepting engines for each node of the entity, then drops its nodes.</summary>
        public void RemoveEntity(int entityID)
        {
            List<object> nodes = Nodes(entityID);
            foreach (object node in nodes)
            {
                Hand(node, false);
            }
            foreach (object node in nodes)
            {
                _nodesDB.Remove(entityID, node);
            }
            _entities.Remove(entityID);
            _disabled.Remove(entityID);
        }

        /// <summary>Calls IActivableNodeEngine&lt;T&gt;.Disable for each node of type T; does nothing if already disabled.</summary>
        public void DisableEntity(int entityID)
        {
            List<object> nodes = Nodes(entityID);
            if (_disabled.Add(entityID))
            {
                Activate(nodes, "Disable");
            }
        }

        /// <summary>Calls IActivableNodeEngine&lt;T&gt;.Enable for each node of type T of a disabled entity.</summary>
        public void EnableEntity(int entityID)
        {
            List<object> nodes = Nodes(entityID);
            if (_disabled.Remove(entityID))
            {
                Activate(nodes, "Enable");
            }
        }

        /// <summary>Hands the component to every added IEngine that accepts one of the types it is an instance of.</summary>
        public void AddComponent(IComponent component)
        {
            HandComponent(component, true);
        }

        public void RemoveComponent(IComponent component)
        {
            HandComponent(component, false);
        }

        void Build(int entityID, int? groupID, EntityDescriptor descriptor)
        {
            if (_entities.ContainsKey(entityID))
            {
                throw new ArgumentException("Svelto.ECS: entity " + entityID + " is already built");
            }
            List<object> nodes = descriptor.BuildNodes(entityID, groupID);
            _entities.Add(entityID, nodes);
            // All nodes are queryable before any engine hears of the entity.
            foreach (object node in nodes)
            {
                _nodesDB.Add(entityID, node);
            }
            foreach (object node in nodes)
            {
                Hand(node, true);
            }
        }

        List<object> Nodes(int entityID)
        {
            List<object> nodes;
            if (!_entities.TryGetValue(entityID, out nodes))
            {
                throw new KeyNotFoundException("Svelto.ECS: no entity " + entityID);
            }
            return nodes;
        }

        void Hand(object node, bool add)
        {
            foreach (object engine in _engines.ToArray())
            {
                INodeHandler multi = engine as INodeHandler;
                if (multi != null && multi.Accepts(node))
                {
                    multi.Hand(node, add);
                }
                INodesEngine nodesEngine = engine as INodesEngine;
                if (nodesEngine != null && node is INode && Accepts(nodesEngine.AcceptedNodes(), node))
                {
                    (add ? (Action<INode>)nodesEngine.Add : nodesEngine.Remove)((INode)node);
                }
            }
        }

        void Activate(List<object> nodes, string method)
        {
            foreach (object node in nodes)
            {
                if (!(node is INode))
                {
                    continue;
                }
                Type contract = typeof(IActivableNodeEngine<>).MakeGenericType(node.GetType());
                foreach (object engine in _engines.ToArray())
                {
                    if (contract.IsInstanceOfType(engine))
                    {
                        Call(contract, method, engine, node);
                    }
                }
            }
        }

        void HandComponent(IComponent component, bool add)
        {
            foreach (object engine in _engines.ToArray())
            {
                IEngine componentEngine = engine as IEngine;
                if (componentEngine != null && Accepts(componentEngine.AcceptedComponents(), component))
                {
                    (add ? (Action<IComponent>)componentEngine.Add : componentEngine.Remove)(component);
                }
            }
        }

        static bool Accepts(Type[] accepted, object item)
        {
            return accepted != null && Array.Exists(accepted, type => type.IsInstanceOfType(item));
        }

        static void Call(Type contract, string method, object engine, object argument)
        {
            contract.GetMethod(method).Invoke(engine, BindingFlags.DoNotWrapExceptions, null, new object[] { argument }, null);
        }
    }

    sealed class NodeDB : IEngineNodeDB
    {
        readonly Dictionary<Type, FasterList<object>> _byType = new Dictionary<Type, FasterList<object>>();
        readonly Dictionary<Type, Dictionary<int, object>> _byID = new Dictionary<Type, Dictionary<int, object>>();

        public FasterReadOnlyListCast<INode, T> QueryNodes<T>()
        {
            return new FasterReadOnlyListCast<INode, T>(List(typeof(T)));
        }

        public bool TryQueryNode<T>(int ID, out T node)
        {
            Dictionary<int, object> nodes;
            object found;
            if (_byID.TryGetValue(typeof(T), out nodes) && nodes.TryGetValue(ID, out found))
            {
                node = (T)found;
                return true;
            }
            node = default(T);
            return false;
        }

        internal void Add(int entityID, object node)
        {
            List(node.GetType()).Add(node);
            Dictionary<int, object> nodes;
            if (!_byID.TryGetValue(node.GetType(), out nodes))
            {
                nodes = new Dictionary<int, object>();
                _byID.Add(node.GetType(), nodes);
            }
            nodes[entityID] = node;
        }

        internal void Remove(int entityID, object node)
        {
            FasterList<object> list = List(node.GetType());
            for (int i = 0; i < list.Count; i++)
            {
                if (ReferenceEquals(list[i], node))
                {
                    list.RemoveAt(i);
                    break;
                }
            }
            _byID[node.GetType()].Remove(entityID);
        }

        FasterList<object> List(Type type)
        {
            FasterList<object> list;
            if (!_byType.TryGetValue(type, out list))
            {
                list = new FasterList<object>();
                _byType.Add(type, list);
            }
            return list;
        }
    }
}
