/*
 * Console program whose entry point creates a ProjectShare and prints "Self called
 * ProjectShare.sc".
 */
using System;

namespace Nuget_Demo
{
    public class ProjectShare
    {
        public void print(string str)
        {
            // Appends a fixed suffix, so a null str prints only the suffix.
            Console.WriteLine(str + " called ProjectShare.sc");
        }
        static void Main(string[] args)
        {
            ProjectShare project = new ProjectShare();
            project.print("Self");
        }
    }
}
