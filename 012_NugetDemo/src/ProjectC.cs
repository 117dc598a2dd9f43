/*
 * Entry point Main builds a ProjectC, whose print writes its own line and then calls print on a
 * new ProjectC1.
 */
using System;

namespace Nuget_Demo
{
    public class ProjectC
    {
        public void print()
        {
            Console.WriteLine("This is ProjectC.sc");
            // ProjectC's line is written first, before ProjectC1's print runs.
            var a=new ProjectC1();
            a.print();
        }
        static void Main(string[] args)
        {
            var a = new ProjectC();
            a.print();
        }
    }
}
