/*
 * Starts 100 threads that each enqueue and then dequeue one string on a shared BlockingQ and print
 * it, then joins every thread before Main returns.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace BlockingQueue
{
    class MainClass
    {
        public static void Main(string[] args)
        {
            var bq = new BlockingQ<string>();
            var i = 0;
            var n = 100;

            var threads = new List<Thread>();

            while (i < n)
            {
                i++;
                var t = new Thread(
                    () =>
                    {
                        bq.Enq("hello");
                        // The dequeued string may be another thread's item, but every thread
                        // enqueues the same text.
                        Console.WriteLine(bq.Deq());
                    });
                threads.Add(t);
                t.Start();
            }
            // Counts i back from n to 1, joining threads in reverse start order.
            while (i > 0)
            {
                i--;
                threads[i].Join();
            }
        }
    }
}
