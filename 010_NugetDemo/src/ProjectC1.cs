/*
 * Writes a fixed line to the console, then passes the name "ProjectC1" to a new ProjectShare's
 * print method.
 */
using System;

namespace Nuget_Demo
{
    public class ProjectC1
    {
        public void print()
        {
            Console.WriteLine("This is ProjectC1.sc");
            ProjectShare projectShare = new ProjectShare();
            projectShare.print("ProjectC1");
        }

        /// <summary>
        /// Entry point; its arguments are ignored and print runs once.
        /// </summary>
        static void Main(string[] args)
        {
            ProjectC1 project1 = new ProjectC1();
            project1.print();
        }

    }
}
