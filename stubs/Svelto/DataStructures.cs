// Stand-in for Svelto.DataStructures: a plain list, a read-only casting view of a node list, and a weak reference.
using System.Collections.Generic;

namespace Svelto.DataStructures
{
    public sealed class FasterList<T>
    {
        readonly List<T> _items = new List<T>();

        public int Count
        {
            get { return _items.Count; }
        }

        public T this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(T item)
        {
            _items.Add(item);
        }

        public bool Remove(T item)
        {
            return _items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }
    }

    /// <summary>A live read-only view of a node list, each element cast to U.</summary>
    public sealed class FasterReadOnlyListCast<T, U>
    {
        readonly FasterList<object> _items;

        internal FasterReadOnlyListCast(FasterList<object> items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public U this[int index]
        {
            get { return (U)_items[index]; }
        }
    }

    public sealed class WeakReference<T> where T : class
    {
        readonly System.WeakReference _reference;

        public WeakReference(T target)
        {
            _reference = new System.WeakReference(target);
        }

        public T Target
        {
            get { return (T)_reference.Target; }
        }
    }
}
