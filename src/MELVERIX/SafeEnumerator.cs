/*
 * Wraps an enumerator so that iterating it holds a read lock on the given ReaderWriterLockSlim;
 * the constructor enters the lock, Dispose leaves it, and the other members forward to the inner
 * enumerator.
 */
namespace MELVERIX
{
    public class SafeEnumerator<T> : System.IDisposable, System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<T>
    {
        readonly System.Threading.ReaderWriterLockSlim _readerWriterLock;
        readonly System.Collections.Generic.IEnumerator<T> _innerCollection;

        public SafeEnumerator(System.Collections.Generic.IEnumerator<T> innerCollection, System.Threading.ReaderWriterLockSlim readerWriterLock)
        {
            _innerCollection = innerCollection;
            _readerWriterLock = readerWriterLock;

            // The lock is taken at construction, so writers wait from here until disposal.
            _readerWriterLock.EnterReadLock();
        }

        public void Dispose()
        {
            // Call Dispose once, on the creating thread, as foreach does; ReaderWriterLockSlim
            // tracks its readers per thread.
            _readerWriterLock.ExitReadLock();
        }

        public bool MoveNext()
        {
            return _innerCollection.MoveNext();
        }

        public void Reset()
        {
            _innerCollection.Reset();
        }

        public T Current
        {
            get { return _innerCollection.Current; }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return Current; }
        }
    }
}
