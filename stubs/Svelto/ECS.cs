// Stand-in for Svelto's legacy ECS types: nodes, node builders, entity descriptors, engine interfaces, grouped struct nodes, dispatchers, and the legacy component engines.
using System;
using System.Collections.Generic;
using System.Reflection;
using Svelto.DataStructures;
using Svelto.ECS.Internal;

namespace Svelto.ECS
{
    public interface INode
    {
    }

    public class NodeWithID : INode
    {
        public int ID;
    }

    public interface INodeBuilder
    {
    }

    internal interface INodeFactory
    {
        object Build(int entityID, int? groupID, object[] implementors);
    }

    /// <summary>
    /// Creates a T (class or struct) and fills every public field with the first implementor assignable to it,
    /// then sets ID (field or property) to the entity ID and a groupID field to the group ID.
    /// </summary>
    public sealed class NodeBuilder<T> : INodeBuilder, INodeFactory
    {
        object INodeFactory.Build(int entityID, int? groupID, object[] implementors)
        {
            Type type = typeof(T);
            object node = Activator.CreateInstance(type, true);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                foreach (object implementor in implementors)
                {
                    if (field.FieldType.IsInstanceOfType(implementor))
                    {
                        field.SetValue(node, implementor);
                        break;
                    }
                }
            }
            FieldInfo idField = type.GetField("ID");
            PropertyInfo idProperty = type.GetProperty("ID");
            if (idField != null)
            {
                idField.SetValue(node, entityID);
            }
            else if (idProperty != null && idProperty.CanWrite)
            {
                idProperty.SetValue(node, entityID);
            }
            FieldInfo groupField = type.GetField("groupID");
            if (groupField != null && groupID.HasValue)
            {
                groupField.SetValue(node, groupID.Value);
            }
            return node;
        }
    }

    public class EntityDescriptor
    {
        readonly INodeBuilder[] _nodesToBuild;
        readonly object[] _implementors;

        protected EntityDescriptor(INodeBuilder[] nodesToBuild, params object[] implementors)
        {
            _nodesToBuild = nodesToBuild;
            _implementors = implementors;
        }

        internal List<object> BuildNodes(int entityID, int? groupID)
        {
            List<object> nodes = new List<object>();
            foreach (INodeBuilder builder in _nodesToBuild)
            {
                nodes.Add(((INodeFactory)builder).Build(entityID, groupID, _implementors));
            }
            return nodes;
        }
    }

    public interface IEngineNodeDB
    {
        /// <summary>All live nodes of exactly type T; the view follows later additions and removals.</summary>
        FasterReadOnlyListCast<INode, T> QueryNodes<T>();
        bool TryQueryNode<T>(int ID, out T node);
    }

    public interface IQueryableNodeEngine
    {
        IEngineNodeDB nodesDB { set; }
    }

    public interface INodesEngine
    {
        Type[] AcceptedNodes();
        void Add(INode node);
        void Remove(INode node);
    }

    public interface IActivableNodeEngine<T>
    {
        void Enable(INode node);
        void Disable(INode node);
    }

    public interface IGroupedStructNodesEngine<T>
    {
        void CreateStructNodes(SharedGroupedStructNodesLists sharedStructNodeLists);
    }

    internal interface INodeHandler
    {
        bool Accepts(object node);
        void Hand(object node, bool add);
    }

    public abstract class MultiNodesEngine<T, U> : INodeHandler
    {
        protected abstract void Add(T node);
        protected abstract void Remove(T node);
        protected abstract void Add(U node);
        protected abstract void Remove(U node);

        bool INodeHandler.Accepts(object node)
        {
            return node is T || node is U;
        }

        void INodeHandler.Hand(object node, bool add)
        {
            if (node is T)
            {
                (add ? (Action<T>)Add : Remove)((T)node);
            }
            else
            {
                (add ? (Action<U>)Add : Remove)((U)node);
            }
        }
    }

    public sealed class StructGroupNodes<T>
    {
        readonly SharedGroupedStructNodesLists _lists;

        public StructGroupNodes(SharedGroupedStructNodesLists sharedLists)
        {
            _lists = sharedLists;
        }

        /// <summary>Always the same list for this node type and group, created when first asked for.</summary>
        public FasterList<T> GetList(int groupID)
        {
            return _lists.GetList<T>(groupID);
        }

        public void Add(int groupID, T node)
        {
            GetList(groupID).Add(node);
        }

        public void Remove(int groupID, T node)
        {
            GetList(groupID).Remove(node);
        }
    }

    public sealed class DispatchOnChange<T>
    {
        T _value;

        public event Action<T> subscribers;

        public T value
        {
            get { return _value; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(_value, value))
                {
                    _value = value;
                    Action<T> handlers = subscribers;
                    if (handlers != null)
                    {
                        handlers(value);
                    }
                }
            }
        }
    }
}

namespace Svelto.ECS.Internal
{
    public sealed class SharedGroupedStructNodesLists
    {
        readonly Dictionary<Type, Dictionary<int, object>> _lists = new Dictionary<Type, Dictionary<int, object>>();

        internal SharedGroupedStructNodesLists()
        {
        }

        internal FasterList<T> GetList<T>(int groupID)
        {
            Dictionary<int, object> groups;
            if (!_lists.TryGetValue(typeof(T), out groups))
            {
                groups = new Dictionary<int, object>();
                _lists.Add(typeof(T), groups);
            }
            object list;
            if (!groups.TryGetValue(groupID, out list))
            {
                list = new FasterList<T>();
                groups.Add(groupID, list);
            }
            return (FasterList<T>)list;
        }
    }
}

namespace Svelto.ECS.Legacy
{
    public sealed class Dispatcher<S, T>
    {
        readonly S _sender;

        public Dispatcher(S sender)
        {
            _sender = sender;
        }

        public event Action<S, T> subscribers;

        public void Dispatch(ref T payload)
        {
            Action<S, T> handlers = subscribers;
            if (handlers != null)
            {
                handlers(_sender, payload);
            }
        }
    }

    public sealed class Dispatcher<T>
    {
        public event Action<T> subscribers;

        public void Dispatch(ref T payload)
        {
            Action<T> handlers = subscribers;
            if (handlers != null)
            {
                handlers(payload);
            }
        }
    }
}

namespace Svelto.ES.Legacy
{
    public interface IComponent
    {
    }

    public interface IEngine
    {
        Type[] AcceptedComponents();
        void Add(IComponent component);
        void Remove(IComponent component);
    }
}
