/*
 * Simulates a test run by printing a line and sleeping one second per cycle, for a random number
 * of cycles, then reporting the count.
 */
using System;
using TestHarness;

namespace TDNuget_Demo
{
  public class TestDriver : MarshalByRefObject, ITestDriver    {
      Random rand = null;
      public TestDriver() { rand = new Random(); }
      public string Test()
      {
        // Next(20) yields 0 to 19, so a run may skip the loop and report 0 iterations.
        int cycles = rand.Next(20);
        for (int i = 0; i < cycles; ++i)
        {
          Console.WriteLine("TDNuget_Demo[TestDriver::Test] Testing Nuget_Demo.dll");
          System.Threading.Thread.Sleep(1000);
        }
        return "Successfully Tested Nuget_Demo.dll for " + cycles.ToString() + " Iterations";
      }
    }
}
