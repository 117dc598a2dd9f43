using System;
using ProjectA;
using ProjectB;
using ProjectC;

namespace Nuget_Demo
{
    class Nuget_Demo
    {
        static void Main(string[] args)
        {
            try
            {
                Console.WriteLine("This is NuGet_Demo.sc");

                // Fully qualified because each namespace holds a class of the same name.
                ProjectA.ProjectA PAobj = new ProjectA.ProjectA();
                PAobj.print();

                ProjectB.ProjectB pbobj = new ProjectB.ProjectB();
                pbobj.print();

                ProjectC.ProjectC pcobj = new ProjectC.ProjectC();

                pcobj.print();

            }
            catch (Exception e)
            {
                Console.Write("\n\n  {0}", e.Message);
            }
        }
    }
}
