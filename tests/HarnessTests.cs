using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    // Starts TestHarness.exe in a temporary run folder whose TestFiles/ holds the three drivers and the NuGet demo
    // programs, with one driver also beside TestFiles/, outside the repository.
    public class HarnessFixture : IDisposable
    {
        readonly string runFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly Process Harness;

        public HarnessFixture()
        {
            string repository = Directory.CreateDirectory(Path.Combine(runFolder, "TestFiles")).FullName;
            string[] libraries =
            {
                Built.Output("001_TDNugetDemo", "TDNuget_Demo.dll"),
                Built.Output("006_TDProjectC", "TDProjectC.dll"),
                Built.Output("009_TestHarness", "TDProjectB.dll"),
            };
            foreach (string library in libraries)
                File.Copy(library, Path.Combine(repository, Path.GetFileName(library)));
            foreach (string program in Directory.GetFiles(Path.GetDirectoryName(Built.Output("005_NugetDemo", "Nuget_Demo.exe")), "*.exe"))
                File.Copy(program, Path.Combine(repository, Path.GetFileName(program)));
            File.Copy(libraries[1], Path.Combine(runFolder, "TDProjectC.dll"));

            Harness = Built.StartMono(Built.Output("015_TestHarness", "TestHarness.exe"), runFolder);
            Harness.BeginOutputReadLine();
            Harness.BeginErrorReadLine();
        }

        public void Dispose()
        {
            if (!Harness.HasExited)
                Harness.Kill();
            Harness.WaitForExit();
            Directory.Delete(runFolder, true);
        }
    }

    // The harness binds 8080 and sends to 9090: its tests stay in this one class, so they never overlap.
    public class HarnessTests : IClassFixture<HarnessFixture>
    {
        const string failed = "<Log>Failed To Test The Request Due To Thrown Exceptions</Log></Result>";
        readonly HarnessFixture fixture;

        public HarnessTests(HarnessFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void RequestWithThreeDriversGetsEachDriversLogInOrder()
        {
            string result = Run("http://localhost:9090", "Nuget_Demo.exe ProjectA.exe,ProjectC.exe,ProjectB.exe",
                "TDNuget_Demo.dll,TDProjectC.dll,TDProjectB.dll");
            Assert.Matches("^<Result><URL>http://localhost:9090</URL><Log>" +
                "Successfully Tested Nuget_Demo.dll for \\d+ Iterations, " +
                "Successfully Tested ProjectC.dll for \\d+ Iterations, " +
                "Successfully Tested ProjectB.dll for \\d+ Iterations, </Log></Result>$", result);
        }

        [Fact]
        public void LibraryMissingFromOrOutsideTheRepositoryFailsOnlyThatRequest()
        {
            Assert.Equal("<Result><URL>http://localhost:9090/missing</URL>" + failed,
                Run("http://localhost:9090/missing", "Nuget_Demo.exe", "Missing.dll"));
            Assert.Equal("<Result><URL>http://localhost:9090/outside</URL>" + failed,
                Run("http://localhost:9090/outside", "ProjectC.exe", "../TDProjectC.dll"));
            Assert.False(fixture.Harness.HasExited);
        }

        [Fact]
        public void RequestWithoutUrlOrLongerThanOneReadGetsItsResultAndOnlyThisMachineIsServed()
        {
            Assert.Equal("<Result><URL></URL>" + failed, Run(null, "Nuget_Demo.exe", "Missing.dll"));
            string longUrl = "http://localhost:9090/" + new string('a', 1100);
            Assert.Equal("<Result><URL>" + longUrl + "</URL>" + failed, Run(longUrl, "Nuget_Demo.exe", "Missing.dll"));
            foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
                foreach (UnicastIPAddressInformation address in network.GetIPProperties().UnicastAddresses)
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(address.Address))
                        Assert.Throws<SocketException>(() => new TcpClient().Connect(address.Address, 8080));
            Assert.False(fixture.Harness.HasExited);
        }

        // Listens on 9090, sends the request (without a URL element when url is null) to the harness on 8080 and
        // returns the result it sends back.
        static string Run(string url, string testFiles, string testDrivers)
        {
            var results = new TcpListener(IPAddress.Loopback, 9090);
            results.Start();
            try
            {
                Send("<TestRequest>" + (url == null ? "" : "<URL>" + url + "</URL>") + "<TestFiles>" + testFiles + "</TestFiles><TestDrivers>" +
                    testDrivers + "</TestDrivers></TestRequest>");
                // Each driver runs up to 19 seconds.
                DateTime deadline = DateTime.Now.AddMinutes(2);
                while (!results.Pending())
                {
                    Assert.True(DateTime.Now < deadline, "no result came to port 9090");
                    Thread.Sleep(100);
                }
                using (TcpClient sender = results.AcceptTcpClient())
                using (var reader = new StreamReader(sender.GetStream()))
                    return reader.ReadToEnd();
            }
            finally
            {
                results.Stop();
            }
        }

        // Sends the request in one HTTP message, retrying until the harness listens, and reads its answer.
        static void Send(string body)
        {
            byte[] message = Encoding.UTF8.GetBytes("POST / HTTP/1.0\r\nHost: localhost:8080\r\nContent-Length: " +
                Encoding.UTF8.GetByteCount(body) + "\r\n\r\n" + body);
            TcpClient client = null;
            for (int tries = 0; client == null; tries++)
            {
                try
                {
                    client = new TcpClient("localhost", 8080);
                }
                catch (SocketException) when (tries < 300)
                {
                    Thread.Sleep(100);
                }
            }
            using (client)
            {
                NetworkStream stream = client.GetStream();
                stream.Write(message, 0, message.Length);
                Assert.Contains("Client Request Recieved", new StreamReader(stream).ReadToEnd());
            }
        }
    }
}
