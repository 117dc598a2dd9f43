/*
 * Simulates a test run by printing one line per second for a random number of iterations, then
 * reports that count.
 */
using System;
using System.Threading;

namespace TestHarness
{
    public class TestDriver : ITestDriver
    {
        private readonly Random rand;

        public TestDriver() => rand = new Random();

        public string Test()
        {
            // Next(20) yields 0 to 19, so a zero count skips the loop and returns immediately.
            int iterCount = rand.Next(20);
            for (int i = 0; i < iterCount; ++i)
            {
                Console.WriteLine("TDProjectB[TestDriver::Test] Testing ProjectB.dll");
                Thread.Sleep(1000);
            }
            return "Successfully Tested ProjectB.dll for " + iterCount.ToString() + " Iterations";
        }
    }
}
