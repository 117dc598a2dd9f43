/*
 * Writes a banner, then creates ProjectA, ProjectB and ProjectC in order and calls print on each.
 */
using System;

namespace Nuget_Demo
{
    class Nuget_Demo
    {
        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("This is NuGet_Demo.sc");

                ProjectA PAobj = new ProjectA();
                PAobj.print();

                ProjectB pbobj = new ProjectB();
                pbobj.print();

                ProjectC pcobj = new ProjectC();

                pcobj.print();

            }
            catch (Exception e)
            {
                // Any exception skips the remaining calls, and only its message is printed, after
                // two blank lines.
                Console.Write("\n\n  {0}", e.Message);
            }
        }
    }
}
