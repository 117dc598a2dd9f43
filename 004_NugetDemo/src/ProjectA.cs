/*
 * Main creates a ProjectA and calls its print, which writes its own line, then runs ProjectA1's
 * print and ProjectShare's print, passing it "ProjectA".
 */
namespace Nuget_Demo
{
    using System;

    public class ProjectA
    {
        public void print()
        {
            Console.WriteLine("This is ProjectA.sc");
            ProjectA1 a = new ProjectA1();
            a.print();
            ProjectShare b = new ProjectShare();
            b.print("ProjectA");
        }

        static void Main(string[] args)
        {
            ProjectA a = new ProjectA();
            a.print();
        }
    }
}
