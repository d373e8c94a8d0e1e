/*
 * Keeps a set for quick duplicate checks and a list for insertion order. Every method that changes
 * one also changes the other, so Count, ToArray and enumeration follow the order in which ids were
 * first added.
 */
using System.Collections.Generic;

namespace System.Collections
{
    /// <summary>
    /// Collects ids, each once, in the order they are first added.
    /// </summary>
    public class GuidCollector : IEnumerable<Guid>
    {
        private readonly HashSet<Guid> m_set = new HashSet<Guid>();
        private readonly List<Guid> m_list = new List<Guid>();

        /// <summary>
        /// False when the id was already there.
        /// </summary>
        public bool Add(Guid id)
        {
            // HashSet.Add returns false for a duplicate, so the list never holds an id twice.
            if (!m_set.Add(id))
                return false;
            m_list.Add(id);
            return true;
        }

        /// <summary>
        /// A null sequence adds nothing, and duplicates inside ids are skipped just as single adds
        /// are.
        /// </summary>
        public void AddRange(IEnumerable<Guid> ids)
        {
            if (ids == null)
                return;
            foreach (Guid id in ids)
                Add(id);
        }

        public bool Contains(Guid id)
        {
            return m_set.Contains(id);
        }

        public int Count
        {
            get { return m_list.Count; }
        }

        public void Clear()
        {
            m_set.Clear();
            m_list.Clear();
        }

        public Guid[] ToArray()
        {
            return m_list.ToArray();
        }

        /// <summary>
        /// Enumerates the live list, so adding while enumerating throws InvalidOperationException.
        /// </summary>
        public IEnumerator<Guid> GetEnumerator()
        {
            return m_list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
