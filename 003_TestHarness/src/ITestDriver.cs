/*
 * Declares a one-method interface whose implementations return a string from Test.
 */
using System.ServiceModel;

namespace TestHarness
{
    public interface ITestDriver
    {
        string Test();
    }
}
