using System;

namespace Nuget_Demo
{
    public class ProjectB
    {
        public void print()
        {
            Console.WriteLine("This is ProjectB.sc");
            ProjectB1 b = new ProjectB1();
            b.print();
            ProjectShare pro3 = new ProjectShare();
            // Passes this project's name so the shared library can identify which caller is
            // printing.
            pro3.print("ProjectB");
        }
        static void Main(string[] args)
        {
            // Output order is fixed: own greeting, then ProjectB1, then the shared library.
            ProjectB pro2 = new ProjectB();
            pro2.print();
        }
    }
}
