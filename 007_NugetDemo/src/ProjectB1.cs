/*
 * Main builds a ProjectB1 and calls print, which writes its own line and then passes "ProjectB1"
 * to a new ProjectShare.
 */
using System;

namespace Nuget_Demo
{
    public class ProjectB1
    {
        public void print()
        {
            Console.WriteLine("This is ProjectB1.sc");
            // Each call creates a fresh ProjectShare, so no state is kept between calls.
            ProjectShare share = new ProjectShare();
            share.print("ProjectB1");
        }
        static void Main(string[] args)
        {
            ProjectB1 test = new ProjectB1();
            test.print();
        }
    }
}
