using System.Collections.Generic;

namespace MELVERIX
{
    /// <summary>
    /// A List&lt;T&gt; whose members lock the list, for QEventCenter's timer removal lists: timers
    /// are removed from handlers on other threads while the main thread walks and clears the list.
    /// </summary>
    public class ThreadSafeList<T>
    {
        private readonly List<T> list = new List<T>();
        private readonly object sync = new object();

        public int Count
        {
            get { lock (sync) { return list.Count; } }
        }

        public T this[int index]
        {
            get { lock (sync) { return list[index]; } }
            set { lock (sync) { list[index] = value; } }
        }

        public void Add(T item)
        {
            lock (sync) { list.Add(item); }
        }

        public bool Remove(T item)
        {
            lock (sync) { return list.Remove(item); }
        }

        public bool Contains(T item)
        {
            lock (sync) { return list.Contains(item); }
        }

        public void Clear()
        {
            lock (sync) { list.Clear(); }
        }
    }
}
