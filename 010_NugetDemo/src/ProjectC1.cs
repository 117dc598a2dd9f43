using System;

namespace Nuget_Demo
{
    public class ProjectC1
    {
        public void print()
        {
            // The literal reads ".sc", not ".cs", and is printed exactly as written.
            System.Console.WriteLine("This is ProjectC1.sc");
            Nuget_Demo.ProjectShare projectShare = new Nuget_Demo.ProjectShare();
            // ProjectShare is not shown here, so only the fact that this passes the literal
            // "ProjectC1" is known.
            projectShare.print("ProjectC1");
        }

        static void Main(string[] args)
        {
            Nuget_Demo.ProjectC1 project1 = new Nuget_Demo.ProjectC1();
            project1.print();
        }

    }
}
