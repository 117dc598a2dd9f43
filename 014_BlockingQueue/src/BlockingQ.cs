/*
 * Shares one FIFO queue across threads: every member locks the same object, Deq waits while the
 * queue is empty, and each Enq wakes one waiting Deq.
 */
using System.Threading;
using System.Collections.Generic;

namespace BlockingQueue
{
    public class BlockingQ<T>
    {
        private object _locker;
        private Queue<T> q = new Queue<T>();

        public BlockingQ() => _locker = new object();

        public T Deq()
        {
            lock (_locker)
            {
                // This is a loop rather than an if because a woken thread must recheck the count,
                // since another Deq may have taken the item first.
                while (q.Count == 0)
                {
                    Monitor.Wait(_locker);
                }
                return q.Dequeue();
            }
        }

        public void Enq(T element)
        {
            lock (_locker)
            {
                q.Enqueue(element);
                Monitor.Pulse(_locker);
            }
        }

        public int Size()
        {
            lock (_locker)
            {
                return q.Count;
            }
        }
    }
}
