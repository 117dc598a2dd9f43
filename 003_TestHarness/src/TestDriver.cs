/*
 * Runs a random number of one-second console test passes, then reports how many ran.
 */
using System;
using System.Threading;

namespace TestHarness
{
  public class TestDriver : ITestDriver
  {
    Random rand;

    public TestDriver() => rand = new Random();

    public string Test()
    {
      // Next(20) yields 0 through 19, so a zero draw skips the loop and reports 0 iterations.
      int iterations = rand.Next(20);
      for (int i = 0; i < iterations; i++)
      {
        Console.WriteLine("testing");
        Thread.Sleep(1000);
      }
      return "Successfully Tested " + iterations.ToString() + " Iterations";
    }
  }
}
