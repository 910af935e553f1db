// Stand-in for the Malee Reorderable List plug-in: ReorderableArray<T>, a plain working list over a List<T>.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Malee
{
    /// <summary>
    /// A serializable list meant to be subclassed (e.g. <c>class SorterFinal : ReorderableArray&lt;Sorter&gt;</c>) and
    /// used as an inspector field. The items live in the public <see cref="items"/> list, so an engine stand-in that
    /// copies serialized fields by reflection copies them too; host code and tests fill it with Add or the indexer.
    /// </summary>
    [Serializable]
    public class ReorderableArray<T> : IList<T>, IReadOnlyList<T>
    {
        /// <summary>The stored items (the serialized data).</summary>
        public List<T> items = new List<T>();

        private List<T> List
        {
            get
            {
                if (items == null)
                {
                    items = new List<T>();
                }
                return items;
            }
        }

        public T this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        /// <summary>Number of items (the plug-in's array-like name).</summary>
        public int Length
        {
            get { return List.Count; }
        }

        public int Count
        {
            get { return List.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(T item)
        {
            List.Add(item);
        }

        public void AddRange(IEnumerable<T> collection)
        {
            List.AddRange(collection);
        }

        public void Insert(int index, T item)
        {
            List.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return List.Remove(item);
        }

        public void RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        public void Clear()
        {
            List.Clear();
        }

        public bool Contains(T item)
        {
            return List.Contains(item);
        }

        public int IndexOf(T item)
        {
            return List.IndexOf(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            List.CopyTo(array, arrayIndex);
        }

        public T[] ToArray()
        {
            return List.ToArray();
        }

        public List<T>.Enumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
