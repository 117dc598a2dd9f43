using Xunit;

namespace Tests
{
    public class DemoTests
    {
        [Fact]
        public void NugetDemoPrintsItsLineThenItsParts()
        {
            string[] expected =
            {
                "This is NuGet_Demo.sc",
                "This is ProjectA.sc", "This is ProjectA1.sc", "ProjectA1 called ProjectShare.sc", "ProjectA called ProjectShare.sc",
                "This is ProjectB.sc", "This is ProjectB1.sc", "ProjectB1 called ProjectShare.sc", "ProjectB called ProjectShare.sc",
                "This is ProjectC.sc", "This is ProjectC1.sc", "ProjectC1 called ProjectShare.sc",
            };
            Assert.Equal(expected, Built.RunMono(Built.Output("005_NugetDemo", "Nuget_Demo.exe")));
        }

        [Fact]
        public void BlockingQueueDemoEndsAfterHundredHellos()
        {
            string[] lines = Built.RunMono(Built.Output("014_BlockingQueue", "BlockingQueue.exe"));
            Assert.Equal(100, lines.Length);
            Assert.All(lines, line => Assert.Equal("hello", line));
        }
    }
}
