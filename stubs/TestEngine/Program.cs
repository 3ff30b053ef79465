// Stand-in for the instrument's test engine: serves one TestEngine over .NET Remoting on this machine.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace Stubs
{
	/// <summary>
	/// Starts the stand-in engine at tcp://ADDRESS:9944/RemoteManager and serves until it is killed.
	/// </summary>
	public class Program
	{
		public static void Main()
		{
			// Callers subscribe with delegates to their sinks, which only TypeFilterLevel.Full takes.
			BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
			provider.TypeFilterLevel = TypeFilterLevel.Full;
			Hashtable properties = new Hashtable();
			properties["port"] = 9944;
			ChannelServices.RegisterChannel(new TcpChannel(properties, null, provider), false);
			RemotingServices.Marshal(new TestEngine(), "RemoteManager");
			Console.WriteLine("Stand-in test engine serving tcp://localhost:9944/RemoteManager");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
