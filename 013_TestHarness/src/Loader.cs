using System;
/////////////////////////////////////////////////////////////////////
//  Loader.cs -Dynamically load and execute test library          //
/////////////////////////////////////////////////////////////////////
/*
   * Packate Operation 
   * -----------------
   * This package provide one public class, Loader, which provide test library dynamic loading and execution functions
   * This Package provides the requirement 3, 4 from Project 3 which realizes Loading and calling custom DLL
   * 
   * Required Files:
   * ---------------
   * Loader.cs
   *
   * Maintenance History:
   * --------------------
   *  Ver 1 :
   *  - first release
   */
using System.IO;
using System.Reflection;
using System.Security;
using System.Xml.Linq;


namespace TestHarness
{
    // Loader class is load and test a test library which contain test driver and test file
    public class Loader : MarshalByRefObject
    {
        private String LocalRepository;

        /// <summary>
        /// Construct Loader Object
        /// </summary>
        public Loader()
        {
            LocalRepository = "./TestFiles/";
        }
        // Use Parameter Xml string
        // Load corresponding test library file and test senario and prepare logging information
        // Returns the result xml holding the url and the test log
        public String LoadAndTest(string xml)
        {
            // URL is kept outside the try so the failure reply can still carry it; it stays null
            // when the request is malformed XML or has no URL element.
            string url = null;
                try
                {
                    XDocument testRequest = XDocument.Parse(xml);
                    url = (string)testRequest.Root.Element("URL");

                    String[] TestFiles = testRequest.Root.Element("TestFiles").Value.Split(',');
                    String[] TestDrivers = testRequest.Root.Element("TestDrivers").Value.Split(',');

                    Assembly[] driverAssemblies = new Assembly[TestDrivers.Length];
                    Assembly[] fileAssemblies = new Assembly[TestFiles.Length];

                    Console.WriteLine("TestHarness[Loader::LoadAndTest]: Parsing Request XML Succeeds.");
                    for (int i = 0; i < TestDrivers.Length; i++)
                    {
                        driverAssemblies[i] = Assembly.LoadFrom(ResolveInRepository(TestDrivers[i]));
                        Console.WriteLine("TestHarness[Loader::LoadAndTest]:Successfully Load Test Driver {0}", TestDrivers[i]);
                        // TestFiles is indexed by driver position, so the i-th comma-separated
                        // group belongs to the i-th driver; fewer groups than drivers throws
                        // IndexOutOfRange and lands in the catch.
                        string[] testFile = TestFiles[i].Split(' ');
                        foreach (string e in testFile)
                        {
                            // Each name in the space-separated group is loaded, but only the last
                            // one loaded stays in fileAssemblies[i]; the earlier ones are still
                            // loaded into the domain, which is what the driver needs to resolve
                            // them.
                            fileAssemblies[i] = Assembly.LoadFrom(ResolveInRepository(e));
                            Console.WriteLine("TestHarness[Loader::LoadAndTest]:Successfully Load Test File: {0}", e);
                        }

                    }
                    Console.WriteLine("TestHarness[Loader::LoadAndTest]:Successfully Loaded All Relevant Files");

                    String log = "";


                    // A driver is instantiated from the first type its assembly declares, which
                    // must implement ITestDriver and have a public parameterless constructor.
                    foreach (Assembly driver in driverAssemblies)
                    {
                        // Activate the assembly wrap up test driver
                        ITestDriver testDriver = (ITestDriver)Activator.CreateInstance(driver.GetTypes()[0]);
                        Console.WriteLine("TestHarness[Loader::LoadAndTest]:Successfully Unwrap Test Driver And Start Testing");
                        log = log + testDriver.Test();
                        log = log + ", ";
                        Console.WriteLine("TestHarness[Loader::LoadAndTest]: Finished Testing {0}. \nLog: {1}", driver.ToString(), log);
                    }
                    // Each driver's output is followed by ", ", so two drivers returning "A" and
                    // "B" give "A, B, ". Log text is concatenated unescaped into the XML.
                    String result = "<Result><URL>" + SecurityElement.Escape(url) + "</URL><Log>" + log + "</Log></Result>";
                    Console.WriteLine("TestHarness[Loader::LoadAndTest]: Finished Testing Request! Log:\n{0}", result);
                    return result;
                }
                catch
                {
                    Console.WriteLine("TestHarness[Loader::LoadAndTest]: Exception Is Thrown During Test:\n{0}", xml);
                    String log = "Failed To Test The Request Due To Thrown Exceptions";
                    String result = "<Result><URL>" + SecurityElement.Escape(url) + "</URL><Log>" + log + "</Log></Result>";
                    return result;
                }
            
            
        }

        // Resolve a library name against the local repository and require it to stay inside it
        private string ResolveInRepository(string name)
        {
            // The root is made absolute and given a trailing separator so the prefix test below
            // cannot accept a sibling folder whose name merely starts with the repository name.
            string root = Path.GetFullPath(string.IsNullOrEmpty(LocalRepository) ? "." : LocalRepository);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            // GetFullPath collapses ".." segments, so a name that climbs out of the repository
            // fails the ordinal prefix check and throws instead of loading.
            string full = Path.GetFullPath(LocalRepository + name);
            if (!full.StartsWith(root, StringComparison.Ordinal))
                throw new ArgumentException("Library is outside the local repository: " + name);
            return full;
        }
    }

    public class TestMainLD
    {
        public TestMainLD()
        {
        }
        public static void Main()
        {
            // Only for test
            Loader loader = new Loader();
            // This request has no URL element, so LoadAndTest returns the failure result with an empty URL.
            loader.LoadAndTest("<?xml version=\"1.0\" encoding=\"utf-16\"?><TestRequest><TestFiles>TestFile</TestFiles><TestDrivers>TestDriver</TestDrivers></TestRequest>");
        }
    }
}
