/*
 * Main creates a ProjectB and calls print, which writes one console line, then calls print on a
 * new ProjectB1 and then on a new ProjectShare, passing it "ProjectB".
 */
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
            ProjectShare share = new ProjectShare();
            share.print("ProjectB");
        }
        static void Main(string[] args)
        {
            ProjectB program = new ProjectB();
            program.print();
        }
    }
}
