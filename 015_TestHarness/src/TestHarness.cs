using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net.Sockets;
using BlockingQueue;

namespace TestHarness
{
    public class TestHarness
    {
        public Reciever rev;            // Used to recieve test requests messages and enqueue them.
        public Executor exe;            // Used to dequeue test requests and execute them.
        /// <summary>
        /// Static so Reciever can enqueue through TestHarness.bq. Each new TestHarness replaces the
        /// queue.
        /// </summary>
        public static BlockingQ<string> bq;    // Shared Blocking Queue to contain test requests.
        private bool running;
        // Default constructor for the Test Harness
        public TestHarness()
        {
            rev = new Reciever();
            exe = new Executor();
            bq = new BlockingQ<string>();
            running = true;
        }

        public void Run()
        {
            rev.StartListening();

            while (running)
            {
                // execute starts a thread per request, so this loop does not wait for a test to
                // finish.
                exe.execute(bq.Deq());
            }
        }
    }// End of TestHarness Class
}
