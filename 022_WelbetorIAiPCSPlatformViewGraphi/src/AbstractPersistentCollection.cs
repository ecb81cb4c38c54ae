using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Welbetor.IA.iPCS.Platform.View.Graphic.PersistencyExtension.CustomBinary
{
    /// <summary>
    /// Ordered collection of persistent items belonging to a parent mapping. It is written as an
    /// Int32 count followed by the items; subclasses read the same layout back.
    /// </summary>
    public abstract class AbstractPersistentCollection<T> : IPersistent, IEnumerable<T> where T : IPersistent
    {
        /// <summary>
        /// The items, in order.
        /// </summary>
        protected List<T> internalList = new List<T>();

        /// <summary>
        /// The mapping the collection belongs to.
        /// </summary>
        public object Parent { get; set; }

        public int Count
        {
            get { return internalList.Count; }
        }

        public T this[int index]
        {
            get { return internalList[index]; }
        }

        public void Add(T item)
        {
            internalList.Add(item);
        }

        public abstract void Read(BinaryReader reader);

        public virtual void Write(BinaryWriter writer)
        {
            writer.Write(internalList.Count);
            foreach (T item in internalList)
            {
                item.Write(writer);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return internalList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return internalList.GetEnumerator();
        }
    }
}
