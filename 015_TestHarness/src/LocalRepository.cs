////////////////////////////////////
//////Required Support Classes//////
using System.Security.Policy;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using TestHarness;

namespace TestHarness
{
    public class LocalRepository
	{
		/// <summary>
		/// This path is relative, so it resolves against the process's current working directory,
		/// not the executable's folder.
		/// </summary>
		private string BasePath = @"./TestFiles";
	}
}
