/*
 * The entry point builds a ProjectA1, which writes its own line to the console and then hands the
 * string "ProjectA1" to a new ProjectShare's print method.
 */
using System;

namespace Nuget_Demo
{
    public class ProjectA1
    {
        public void print()
        {
            Console.WriteLine("This is ProjectA1.sc");
            ProjectShare share = new ProjectShare();
            share.print("ProjectA1");
        }

        static void Main(string[] args)
        {
            ProjectA1 program = new ProjectA1();
            program.print();
        }
    }
}
