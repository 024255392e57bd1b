/*
 * Hands items from producers to consumers across threads: Submit enqueues under the lock and then
 * sets a manual-reset handle, and GetItem waits on that handle before it dequeues under the same
 * lock. Close sets the handle and keeps it set, so every waiting caller wakes up.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace MELVERIX
{
	public class BlockingQueue<ITEM>
	{
		private readonly Queue<ITEM> queue = new Queue<ITEM>();
		private readonly EventWaitHandle waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
		private readonly object lockObject = new object();
		private bool closed;

		public BlockingQueue() { }

		public void Close()
		{
			lock (lockObject)
			{
				closed = true;
				waitHandle.Set();
			}
		}

		public int Count
		{
			get { return queue.Count; }
		}

		public void Submit(ITEM item)
		{
			lock (lockObject)
			{
				queue.Enqueue(item);
			}
			waitHandle.Set();
		}

		public ITEM GetItem()
		{
			waitHandle.WaitOne();
			lock (lockObject)
			{
				ITEM item = default(ITEM);
				// After Close, an empty queue leaves the handle set, so callers get default(ITEM)
				// at once instead of blocking.
				if (queue.Count > 0)
				{
					item = queue.Dequeue();
				}
				if (queue.Count < 1 && !closed)
				{
					// The handle is reset only once the queue is empty and not closed, so later
					// callers keep going while items remain.
					waitHandle.Reset();
				}
				return item;
			}
		}

		public void Clear()
		{
			lock (lockObject)
			{
				queue.Clear();
				waitHandle.Reset();
			}
		}
	}
}
