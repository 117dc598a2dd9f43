using System;
using TestHarness;

namespace TDProjectC
{
  /// <summary>
  /// MarshalByRefObject lets the harness call this driver across an AppDomain boundary through a
  /// proxy.
  /// </summary>
  public class TestDriver : MarshalByRefObject, ITestDriver
  {
        Random rand;
        public TestDriver() { rand = new Random(); }

        //simulate testing: loop a random number of times
        //                  return a trival string
        public string Test()
        {
            // Next(20) yields 0 to 19, so the loop may run zero times and still report success,
            // taking up to 19 seconds.
            int loopCount = rand.Next(20);
            for (int i = 0; i < loopCount; ++i)
            {
                Console.WriteLine("TDProjectC[TestDriver::Test] Testing ProjectC.dll");
                System.Threading.Thread.Sleep(1000);  // yield thread as if testing
            }
            return "Successfully Tested ProjectC.dll for " + loopCount.ToString() + " Iterations";
        }
  }
}
