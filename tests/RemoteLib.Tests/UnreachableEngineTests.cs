using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib;
using Agilent.Infiniium.AutomatedTestEngine.RemoteLib.RemoteExceptions;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RemoteLib.Tests
{
	/// <summary>
	/// Registers the caller's listening channel once, so that the engine can call a sink back.
	/// </summary>
	public static class CallerChannel
	{
		private static bool mRegistered = false;

		public static void Register()
		{
			if(!mRegistered)
				ChannelServices.RegisterChannel(new TcpChannel(0), false);
			mRegistered = true;
		}
	}

	public class UnreachableEngineTests
	{
		[Fact]
		public void SinkReportsAnEngineThatNothingServes()
		{
			CallerChannel.Register();
			TestEngineNotFoundException e = Assert.Throws<TestEngineNotFoundException>(
				() => new UserMessageEventSink(RemoteHelper.GetRemoteEngine("localhost"), "tests"));
			Assert.Equal("0, " + e.Message, e.SCPIErrorMessage);

			// It is serializable, so it must come back whole from the stream that remoting uses.
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, e);
			stream.Position = 0;
			Assert.IsType<TestEngineNotFoundException>(new BinaryFormatter().Deserialize(stream));
		}
	}
}
