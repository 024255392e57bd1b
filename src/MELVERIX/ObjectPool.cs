/*
 * Pools instances of T in one static stack for each type argument; Get pops a freed object under a
 * lock or creates a new one, and Free pushes objects back.
 */
namespace MELVERIX
{
    /// <summary>
    /// 对象缓冲池
    /// </summary>
    public class ObjectPool<T> where T : class, new()
    {
        static private System.Collections.Generic.Stack<T> _items = new System.Collections.Generic.Stack<T>();
        static private object _sync = new object();
        /// <summary>
        /// 从池里弹出对象
        /// </summary>
        static public T Get()
        {
            // The count is read without the lock only as a shortcut; the pop below checks it again
            // under the lock, because another caller may empty the stack in between.
            if (_items.Count <= 0)
                return new T();

            T t;
            lock (_sync)
            {
                t = _items.Count > 0 ? _items.Pop() : null;
            }

            if (t == null)
                t = new T();

            return t;
        }

        /// <summary>
        /// 回收对象池
        /// </summary>
        static public void Free(T item)
        {
            // Null is ignored, and an object freed twice is stored twice.
            if (item != null)
            {
                lock (_sync)
                {
                    _items.Push(item);
                }
            }
        }
    }
}
