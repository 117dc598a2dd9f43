/*
 * Entry point: builds the harness, which creates the shared request queue, then blocks inside
 * Run's dequeue-and-execute loop.
 */
using System;

namespace TestHarness
{
    class TestMainTH
    {
        public TestMainTH() { }
        static void Main(string[] args)
        {
            TestHarness TH = new TestHarness();
            Console.WriteLine("TestHarness[TestMainTH::Main]: Test Harness is started");
            TH.Run();
        }
    }
}
