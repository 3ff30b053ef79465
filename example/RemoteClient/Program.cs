// Example caller of RemoteLib: runs tests on an engine, shows its messages and prints the results.
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib.RemoteExceptions;

namespace RemoteClient
{
	/// <summary>
	/// RemoteClient ADDRESS IDS [NAME=VALUE ...]: sets each NAME=VALUE, runs the IDs and prints the results.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			if(args.Length < 2)
			{
				Console.WriteLine("Usage: RemoteClient ADDRESS IDS [NAME=VALUE ...]  (IDS: test IDs separated by commas)");
				return;
			}
			// The engine calls the sink back through this listening channel.
			ChannelServices.RegisterChannel(new TcpChannel(0), false);
			ITestEngine engine = RemoteHelper.GetRemoteEngine(args[0]);
			try
			{
				// With no CustomHandler, each message shows as a MessageBox and the clicked button goes back.
				UserMessageEventSink sink = new UserMessageEventSink(engine, "RemoteClient");
				for(int i = 2; i < args.Length; i++)
				{
					string[] setting = args[i].Split(new char[] {'='}, 2);
					engine.SetConfig(setting[0], setting[1]);
				}
				engine.RunTestList(args[1]);
				Console.WriteLine(engine.ResultsXML);
				foreach(string id in args[1].Split(','))
				{
					MeasurementResult worst = engine.GetWorstResult(int.Parse(id));
					if(worst == null)
						Console.WriteLine("Test " + id + ": no result");
					else
						Console.WriteLine("Test " + id + ": " + worst.ParameterName + " = " + worst.ActualValue
							+ ", margin " + worst.Margin + "%, " + (worst.Passed ? "passed" : "failed"));
				}
				sink.Dispose();
			}
			catch(RemoteException e)
			{
				Console.WriteLine(e.SCPIErrorMessage);
			}
		}
	}
}
