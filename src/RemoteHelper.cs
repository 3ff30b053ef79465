/*
 * Builds a .NET Remoting proxy to the test engine at port 9944 on the given host.
 */
using System;

namespace Agilent.Infiniium.AutomatedTestEngine.RemoteLib
{
	public class RemoteHelper
	{
		public static ITestEngine GetRemoteEngine(string IPAddress)
		{	
			return (ITestEngine) Activator.GetObject(typeof(ITestEngine), "tcp://" + IPAddress + ":9944/RemoteManager");
		}
	}
}
